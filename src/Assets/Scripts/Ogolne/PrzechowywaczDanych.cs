/*
 * Saves and restores game state in the text file zapis.txt. Money, employment, wiedza and the six
 * Zegar fields are turned into strings, joined with a separator and written out, then split and
 * parsed back in the same order. Awake fetches Praca, Pieniadze and Zegar from this GameObject, so
 * Start can load an existing file or create one from the current state. F2, F3 and the two button
 * handlers trigger the same save and load.
 */
using UnityEngine;
using System.IO;
using System;
using UnityEngine.UI;

public class PrzechowywaczDanych : MonoBehaviour
{
    
    Praca praca;
    Pieniadze pieniadze;
    Zegar zegar;

    public StatystykiGracza statystykiGracza;

    private const string SEPARATOR_ZAPISU = "#WARTOSC-ZAPISU#";

    float kasa = 0;

    bool zatrudniono = false;

    int pktWiedzy = 0;

    

    double sekunda = 0;
    double minuta = 0;
    double godzina = 0;
    double dzien = 0;
    double miesiac = 0;
    double rok;

    public Text infoTxt;

    private void Awake()
    {

        DoWczytania();

    }

    void Start()
    {

        // The relative path resolves against the process working directory, so save and load must
        // see the same working directory.
        if(!File.Exists("zapis.txt"))
        {

            Zapisz();

        }else
        {

            Wczytaj();

        }

    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.F2))
        {

            Zapisz();

        }


        if(Input.GetKeyDown(KeyCode.F3))
        {

            Wczytaj();

        }
    }

    private void DoWczytania()
    {
        praca = GetComponent<Praca>();
        pieniadze = GetComponent<Pieniadze>();
        zegar = GetComponent<Zegar>();
    }

    public void BtnFnkWczytaj()
    {
        Wczytaj();
    }

    public void BtnZapisz()
    {
        Zapisz();
    }

    private void Zapisz()
    {

        kasa = pieniadze.posiadane;

        zatrudniono = praca.zatrudniony;

        pktWiedzy = statystykiGracza.wiedza;

        sekunda = zegar.sekunda;
        minuta = zegar.minuta;
        godzina = zegar.godzina;
        dzien = zegar.dzien;
        miesiac = zegar.miesiac;
        rok = zegar.rok;

        // The order here defines the file layout: indices 0 to 8 in Wczytaj must follow it
        // exactly.
        string[] daneDoZapisu = new string[]
        {
            kasa.ToString(),
            zatrudniono.ToString(),
            pktWiedzy.ToString(),

            sekunda.ToString(),
            minuta.ToString(),
            godzina.ToString(),
            dzien.ToString(),
            miesiac.ToString(),
            rok.ToString()
        };

        string danePolaczone = string.Join(SEPARATOR_ZAPISU, daneDoZapisu);

        File.WriteAllText("zapis.txt", danePolaczone);

        infoTxt.text = "Zapisano pomyślnie.";

    }

    private void Wczytaj()
    {

        string[] danePodzielone = File.ReadAllText("zapis.txt").Split(new string[] { SEPARATOR_ZAPISU }, StringSplitOptions.None);

        // Every value is parsed before any is assigned, so a short or malformed file throws here
        // and leaves all components unchanged.
        float kasagracza = float.Parse(danePodzielone[0]);

        bool czyZatrudnionyGracz = bool.Parse(danePodzielone[1]);

        int pkt = int.Parse(danePodzielone[2]);
        
        // ToString and Parse both use the current culture, so a decimal comma or point is read
        // back as it was written on that machine.
        double sekundaa = double.Parse(danePodzielone[3]);
        double minutaa = double.Parse(danePodzielone[4]);
        double godzinaa = double.Parse(danePodzielone[5]);
        double dzienn = double.Parse(danePodzielone[6]);
        double miesiaca = double.Parse(danePodzielone[7]);
        double rokk = double.Parse(danePodzielone[8]);

        pieniadze.posiadane = kasagracza;

        praca.zatrudniony = czyZatrudnionyGracz;

        statystykiGracza.wiedza = pkt;

        zegar.sekunda = sekundaa;
        zegar.minuta = minutaa;
        zegar.godzina = godzinaa;
        zegar.dzien = dzienn;
        zegar.miesiac = miesiaca;
        zegar.rok = rokk;

        infoTxt.text = "Wczytano pomyślnie.";

    }


}
