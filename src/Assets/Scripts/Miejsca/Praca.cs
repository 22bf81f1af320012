/*
 * Runs the job panel. Update switches the visible controls between a hire button and the work
 * controls according to zatrudniony, then refreshes the labels. BtnPracuj pays by the player's
 * wiedza tier into both the session total and the shared Pieniadze wallet. GameManager.WyjdzZ
 * calls PoPracy to clear the session total when the panel closes, and PrzechowywaczDanych saves
 * and restores zatrudniony.
 */
using UnityEngine;
using UnityEngine.UI;

public class Praca : MonoBehaviour 
{
    public StatystykiGracza statyGracza;
    private Zegar zegar;
    private Pieniadze pieniadzeGracza;

    public Text txtZarobione;
    public Text txtKlasaPracownika;

    [SerializeField] private GameObject btnZatrudnij;
    [SerializeField] private GameObject btnZwolnij;
    [SerializeField] private GameObject btnPracuj;

    public bool zatrudniony = false;

    private float ostatnieWyw;
    private float zarobione;
    private string statusPracownika;

    void Start()
    {
        // Zegar and Pieniadze must sit on this same GameObject; every BtnPracuj click uses
        // pieniadzeGracza.
        zegar = GetComponent<Zegar>();
        pieniadzeGracza = GetComponent<Pieniadze>();
    }

    void Update()
    {
        if(Time.time - ostatnieWyw >= 0.2f)
        {

            // When not hired, ZatrudnijSie shows only the hire button; when hired, ZwolnijSie
            // shows the fire and work buttons plus both labels.
            if (!zatrudniony)
            {

                ZatrudnijSie();

            }else
            {

                ZwolnijSie();

            }

            AktualizujZarobione();

        }
    }

    public void BtnPracuj()
    {

        float mnoznik = 0.0f;

        // Wypracowane overwrites the 0 passed in; it stays 0 only when wiedza is negative, so such
        // a click pays nothing.
        Wypracowane(mnoznik);

    }

    private void AktualizujZarobione()
    {

        // The labels are written before statusPracownika is recomputed below, so they show the
        // tier from the previous call.
        txtZarobione.text = "Zarobione: " + zarobione.ToString() + "$";
        txtKlasaPracownika.text = "Status pracownika: " + statusPracownika;

        // The tiers match Wypracowane's bands: below 2, 2, 3 to 6, 7 to 11, 12 to 17, 18 to 24,
        // and 25 or more.
        if(statyGracza.wiedza >= 0 && statyGracza.wiedza < 2)
            statusPracownika = "Stażysta";
        else if(statyGracza.wiedza >= 2 && statyGracza.wiedza < 3)
            statusPracownika = "Pracownik niższej klasy";
        else if(statyGracza.wiedza >= 3 && statyGracza.wiedza < 7)
            statusPracownika = "Normalny pracownik";
        else if (statyGracza.wiedza >= 7 && statyGracza.wiedza < 12)
            statusPracownika = "Kierownik zespołu";
        else if (statyGracza.wiedza >= 12 && statyGracza.wiedza < 18)
            statusPracownika = "Szef oddziału";
        else if (statyGracza.wiedza >= 18 && statyGracza.wiedza < 25)
            statusPracownika = "Prezes wydziału";
        else if (statyGracza.wiedza >= 25)
            statusPracownika = "Majster Klepka";

    }

    public void PoPracy(bool poPracy)
    {
        if(poPracy)
        {
            zarobione = 0;
        }
    }

    public void BtnZatrudnij()
    {
        zatrudniony = true;
    }

    public void BtnZwolnij()
    {
        zatrudniony = false;
    }

    private void ZwolnijSie()
    {

        btnZatrudnij.SetActive(false);
        btnZwolnij.SetActive(true);

        btnPracuj.SetActive(true);
        txtZarobione.gameObject.SetActive(true);
        txtKlasaPracownika.gameObject.SetActive(true);

    }

    private void ZatrudnijSie()
    {

        btnZatrudnij.SetActive(true);
        btnZwolnij.SetActive(false);

        btnPracuj.SetActive(false);
        txtZarobione.gameObject.SetActive(false);
        txtKlasaPracownika.gameObject.SetActive(false);

    }

    private void Wypracowane(float mnoznik)
    {

        if (statyGracza.wiedza >= 0 && statyGracza.wiedza < 2)
            mnoznik = 0.5f;
        else if (statyGracza.wiedza >= 2 && statyGracza.wiedza < 3)
            mnoznik = 1.0f;
        else if(statyGracza.wiedza >= 3 && statyGracza.wiedza < 7)
            mnoznik = 2.0f;
        else if(statyGracza.wiedza >= 7 && statyGracza.wiedza < 12)
            mnoznik = 3.0f;
        else if(statyGracza.wiedza >= 12 && statyGracza.wiedza < 18)
            mnoznik = 4.0f;
        else if(statyGracza.wiedza >= 18 && statyGracza.wiedza < 25)
            mnoznik = 5.0f;
        else if(statyGracza.wiedza >= 25)
            mnoznik = 6.0f;


        // Each click pays half the multiplier: wiedza 5 falls in the 3 to 6 tier, multiplier 2.0,
        // so 1$ is added to both totals.
        zarobione += 0.5f * mnoznik;
        pieniadzeGracza.posiadane += 0.5f * mnoznik;

    }
}
