/*
 * Game clock: Update adds 300 game seconds per real second, and PrzeliczCzas carries the time into
 * minutes, hours, days, months and years, one carry per frame through an else-if chain. The labels
 * are redrawn only when a carry happens. Dom and PrzechowywaczDanych read and write the public
 * fields directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class Zegar : MonoBehaviour
{

    [SerializeField]private Text zegar;
    [SerializeField]private Text kalendarz;

    private const int SKALACZASOWA = 300;

    public double sekunda;
    public double minuta;
    public double godzina;
    public double dzien;
    public double miesiac;
    public double rok;
    void Start()
    {
        godzina = 6;
        dzien = 1;
        miesiac = 1;
        rok = 2022;
    }

    void Update()
    {
        PrzeliczCzas();
    }

    private void AktualizujCzas()
    {
        kalendarz.text = "Dzień: " + dzien.ToString() + "  Miesiąc: " + miesiac.ToString() + "  Rok: " + rok.ToString();
        zegar.text = string.Format("Godzina: {0:00}:{1:00}",godzina, minuta);

    }

    private void WyliczMiesiac()
    {

        if(miesiac == 1 || miesiac == 3 || miesiac == 5 || miesiac == 7 || miesiac == 8 || miesiac == 10 || miesiac == 12)
        {

            if(dzien > 31)
            {
                miesiac += 1;
                dzien = 1;
                AktualizujCzas();
            }
        }

        if(miesiac == 4 || miesiac == 6 || miesiac == 9 || miesiac == 11)
        {
            // Example: month 4 reaching day 31 becomes month 5, day 1; in the same way, month 12
            // passing day 31 becomes 13, which PrzeliczCzas then resets to 1 while adding a year.
            if(dzien > 30)
            {
                miesiac += 1;
                dzien = 1;
                AktualizujCzas();
            }
        }

        if(miesiac == 2 && dzien > 28)
        {
            miesiac += 1;
            dzien = 1;
            AktualizujCzas();
        }

    }

    private void PrzeliczCzas()
    {

        // At 60 frames per second a frame adds about 5 game seconds, so a game minute takes about
        // 12 frames; reaching 60 resets the seconds to 0 and drops any excess.
        sekunda += Time.deltaTime * SKALACZASOWA;

        if(sekunda >= 60)
        {
            minuta += 1;
            sekunda = 0;
            AktualizujCzas();
        }else
        if(minuta >= 60)
        {
            godzina += 1;
            minuta = 0;
            AktualizujCzas();
        }else
        if (godzina > 23)
        {
            dzien += 1;
            godzina = 0;
            AktualizujCzas();
        }else
        if (dzien > 28)
        {
            WyliczMiesiac();
        }else
        if(miesiac > 12)
        {
            miesiac = 1;
            rok += 1;
            AktualizujCzas();
        }
    }
}
