/*
 * Drives the home panel's sleep option from the shared Zegar: sleeping is allowed from 20:00 to
 * 05:59.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dom : MonoBehaviour
{

    public Zegar zegar;
    public PotrzebyGracza potrzeby;

    public Text spanieTxt;

    void Start()
    {
        
    }

    void Update()
    {
        AktualizacjaTxt();
    }

    public void BtnSpij()
    {
        if(zegar.godzina >= 20 || zegar.godzina < 6)
        {

            // Minutes stay as they were: sleeping at 23:40 on day 5 gives day 6 at 07:40.
            zegar.dzien += 1;
            zegar.godzina = 7;

        }
    }

    private void AktualizacjaTxt()
    {

        if(zegar.godzina >= 20 || zegar.godzina < 6)
        {
            spanieTxt.text = "Zzz: Można iść spać, możliwość snu zostanie zablokowana o 6:00";
        }else
        {
            spanieTxt.text = "Info: Jeszcze nie można spać. Możliwość pojścia spać, uaktywni się dopiero od godziny 20!";
        }

    }

    public void BtnJedz()
    {

    }
}
