/*
 * Runs the shop basket: six Przedmiot structs hold the catalog and the per-item basket counts, and
 * shop buttons add or remove units according to their own GameObject name. Every frame the item
 * labels and the basket total are rebuilt. Buying subtracts the total from the Pieniadze wallet
 * found on the same GameObject and then empties the basket.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sklep : MonoBehaviour
{
    private Pieniadze portfelGracza;
    private Ekwipunek ekwipunek;

    [SerializeField] private Text koszyk;

    [Space]
    [SerializeField] private Text wodaT;
    [SerializeField] private Text kafalaT;
    [SerializeField] private Text kieliszkoweT;
    [SerializeField] private Text pizzaT;
    [SerializeField] private Text chlebT;
    [SerializeField] private Text kanapkaT;

    [Space]
    [SerializeField] private Text sumaTxt;

    /// <summary>
    /// Przedmiot is a struct, so woda.ilosc += 1 edits this field in place; copying an item into a
    /// local and editing that copy would leave the basket unchanged.
    /// </summary>
    private Konstruktory.Przedmiot woda;
    private Konstruktory.Przedmiot kafala;
    private Konstruktory.Przedmiot kieliszkowe;
    private Konstruktory.Przedmiot pizza;
    private Konstruktory.Przedmiot chleb;
    private Konstruktory.Przedmiot kanapka;

    /// <summary>
    /// Total units in the basket across all six items; add and remove keep it equal to the sum of
    /// the ilosc fields.
    /// </summary>
    private int dodanydoKosza;
    /// <summary>
    /// The price of the basket, recomputed every frame by SumaDoWydania and reused by
    /// BtnKupWybrane.
    /// </summary>
    private int suma;

    void Start()
    {

        portfelGracza = GetComponent<Pieniadze>();
        ekwipunek = GetComponent<Ekwipunek>();
        UstawDanePrzedmiotow();
    }

    void Update()
    {
        AktualizacjaPrzedmiotow();
        SumaDoWydania();
    }

    private void UstawDanePrzedmiotow()
    {
        // Called once from Start: every ilosc starts at zero, and costs are whole dollars, which
        // keeps suma an int.
        dodanydoKosza = 0;

        woda.nazwa = "Woda";
        woda.napojenie = 40;
        woda.najedzenie = 5;
        woda.koszt = 3;
        woda.ilosc = 0;
        woda.nielegalne = false;

        kafala.nazwa = "Kafala";
        kafala.napojenie = 34;
        kafala.najedzenie = 7;
        kafala.koszt = 7;
        kafala.ilosc = 0;
        kafala.nielegalne = false;

        kieliszkowe.nazwa = "Kieliszkowe";
        kieliszkowe.napojenie = 40;
        kieliszkowe.najedzenie = 2;
        kieliszkowe.koszt = 28;
        kieliszkowe.ilosc = 0;
        kieliszkowe.nielegalne = false;

        pizza.nazwa = "Pizza";
        pizza.napojenie = 2;
        pizza.najedzenie = 73;
        pizza.koszt = 34;
        pizza.ilosc = 0;
        pizza.nielegalne = false;

        chleb.nazwa = "Chleb";
        chleb.napojenie = 0;
        chleb.najedzenie = 27;
        chleb.koszt = 4;
        chleb.ilosc = 0;
        chleb.nielegalne = false;

        kanapka.nazwa = "Kanapka";
        kanapka.napojenie = 1;
        kanapka.najedzenie = 49;
        kanapka.koszt = 5;
        kanapka.ilosc = 0;
        kanapka.nielegalne = false;
    }

    private void AktualizacjaPrzedmiotow()
    {
        // Rebuilt every frame from the structs, so the labels follow add, remove, clear and buy
        // without explicit refresh calls.
        koszyk.text = "Zakupy w koszyku: " + dodanydoKosza.ToString();

        wodaT.text = woda.nazwa + "       Koszt: " + woda.koszt.ToString() + "$     Ilość w koszyku: " + woda.ilosc.ToString() + "szt.";
        kafalaT.text = kafala.nazwa + "       Koszt: " + kafala.koszt.ToString() + "$     Ilość w koszyku: " + kafala.ilosc.ToString() + "szt.";
        kieliszkoweT.text = kieliszkowe.nazwa + "       Koszt: " + kieliszkowe.koszt.ToString() + "$     Ilość w koszyku: " + kieliszkowe.ilosc.ToString() + "szt.";
        pizzaT.text = pizza.nazwa + "        Koszt: " + pizza.koszt.ToString() + "$     Ilość w koszyku: " + pizza.ilosc.ToString() + "szt.";
        chlebT.text = chleb.nazwa + "       Koszt: " + chleb.koszt.ToString() + "$     Ilość w koszyku: " + chleb.ilosc.ToString() + "szt.";
        kanapkaT.text = kanapka.nazwa + "       Koszt: " + kanapka.koszt.ToString() + "$     Ilość w koszyku: " + kanapka.ilosc.ToString() + "szt.";
    }

    public void DodajDoKosza(Transform obiekt)
    {

        // Expects the button's own Transform; its name picks the item, and a name that matches no
        // case changes nothing.
        string nazwaObiektu = obiekt.transform.name;

        switch(nazwaObiektu)
        {
            // Every add case increments both the item count and the basket total.
            case "BtnDodajWoda":
                woda.ilosc += 1;
                dodanydoKosza++;
                break;
            case "BtnDodajKafala":
                kafala.ilosc += 1;
                dodanydoKosza++;
                break;
            case "BtnDodajKieliszkowe":
                kieliszkowe.ilosc += 1;
                dodanydoKosza++;
                break;
            case "BtnDodajPizza":
                pizza.ilosc += 1;
                dodanydoKosza++;
                break;
            case "BtnDodajChleb":
                chleb.ilosc += 1;
                dodanydoKosza++;
                break;
            case "BtnDodajKanapka":
                kanapka.ilosc += 1;
                dodanydoKosza++;
                break;
        }


    }

    public void WyjmijZKoszyka(Transform obiekt)
    {
        // Both checks keep every count non-negative: with an empty basket nothing happens, and
        // removing water when none was added leaves dodanydoKosza unchanged.
        if (dodanydoKosza > 0)
        {

            string nazwaObiektu = obiekt.transform.name;

            switch (nazwaObiektu)
            {
                case "BtnWyciagnijWoda":
                    if (woda.ilosc > 0)
                    {
                        woda.ilosc -= 1;
                        dodanydoKosza--;
                    }
                    break;
                case "BtnWyciagnijKafala":
                    if (kafala.ilosc > 0)
                    {
                        kafala.ilosc -= 1;
                        dodanydoKosza--;
                    }
                    break;
                case "BtnWyciagnijKieliszkowe":
                    if (kieliszkowe.ilosc > 0)
                    {
                        kieliszkowe.ilosc -= 1;
                        dodanydoKosza--;
                    }
                    break;
                case "BtnWyciagnijPizza":
                    if (pizza.ilosc > 0)
                    {
                        pizza.ilosc -= 1;
                        dodanydoKosza--;
                    }
                    break;
                case "BtnWyciagnijChleb":
                    if (chleb.ilosc > 0)
                    {
                        chleb.ilosc -= 1;
                        dodanydoKosza--;
                    }
                    break;
                case "BtnWyciagnijKanapka":
                    if (kanapka.ilosc > 0)
                    {
                        kanapka.ilosc -= 1;
                        dodanydoKosza--;
                    }
                    break;
            }

        }
    }

    private void SumaDoWydania()
    {
        // Example: two Woda at 3$ and one Pizza at 34$ give 2*3 + 1*34 = 40.
        suma = (woda.ilosc * woda.koszt) + (kafala.ilosc * kafala.koszt) + (kieliszkowe.ilosc * kieliszkowe.koszt) + (pizza.ilosc * pizza.koszt) + (chleb.ilosc * chleb.koszt) + (kanapka.ilosc * kanapka.koszt);

        // The wallet is a float and suma an int; the label switches to the no-funds message
        // whenever suma exceeds posiadane, for example 40 against 39.5.
        if(portfelGracza.posiadane >= suma)
            sumaTxt.text = "Suma: " + suma.ToString() + "$";
        else
            sumaTxt.text = "Suma: brak środków na koncie!";

    }

    private void WyczyscKoszyk()
    {
        // Resets the counter and all six counts together, so the rule between them holds.
        dodanydoKosza = 0;

        woda.ilosc = 0;
        kafala.ilosc = 0;
        kieliszkowe.ilosc = 0;
        pizza.ilosc = 0;
        chleb.ilosc = 0;
        kanapka.ilosc = 0;
    }

    public void BtnOproznijKoszyk()
    {
        WyczyscKoszyk();
    }

    public void BtnKupWybrane()
    {

        // Uses suma from the last Update, so the amount charged matches what the label showed; an
        // empty basket passes with suma 0 and subtracts nothing.
        if(portfelGracza.posiadane >= suma)
        {
            portfelGracza.posiadane -= suma;
            // Clearing here lets the next frame's SumaDoWydania bring suma back to 0.
            WyczyscKoszyk();
        }

    }

}
