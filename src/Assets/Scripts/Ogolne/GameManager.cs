/*
 * Central scene controller exposed as the static instancja. Awake registers it and spawns the
 * player prefab, Update toggles pause with Escape, and the handlers open or close location panels.
 * Each panel has a matching bool flag: AktywacjaPanelu sets one from the player's trigger tag,
 * while BtnOmin and WyjdzZ close the first flagged panel in a fixed order. Leaving the work panel
 * also tells the Praca component on this GameObject to clear its session earnings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    #region PODSTAWOWE ZMIENNE

    public static GameManager instancja;

    private PrzechowywaczDanych BazaDanych;

    private Object Gracz;

    private Praca praca;

    #endregion

    #region PANELE

    public GameObject panelPauzy;

    [Space]
    public GameObject panelMieszkanie;
    public GameObject panelDrzwi;
    public GameObject panelWlam;

    [Space]
    public GameObject panelPraca;
    public GameObject panelBank;
    public GameObject panelSilownia;
    public GameObject panelPub;
    public GameObject panelSzkola;
    public GameObject panelSklep;

    #endregion

    #region ZMIENNE LOGICZNE

    private bool pauza = false;
    private bool posiadaWytrych;
    private bool Amieszkanie, Adrzwi, Awlam;
    private bool Apraca, Abank, Asilownia, Apub, Aszkola, Asklep;
    private bool poPracy;

    #endregion

    private void Awake()
    {
        // Awake runs before any Start, so instancja is set before the spawned player's triggers
        // can call AktywacjaPanelu or BtnOmin.
        StarterGry();
    }

    private void StarterGry()
    {
        // Ustalenie instancji głównej ...
        instancja = this;

        // The path is relative to a Resources folder and has no extension; one player is
        // instantiated per Awake.
        Gracz = Resources.Load("Gracz/Gracz");
        Instantiate(Gracz);

    }

    void Start()
    {
        praca = GetComponent<Praca>();
    }

    void Update()
    {

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            pauza = !pauza;
        }
        // Update still runs at timeScale 0, which is what lets Escape unpause.
        panelPauzy.SetActive(pauza);
        // A timeScale of 0 makes Time.deltaTime 0 and stops FixedUpdate, which freezes Zegar and
        // player movement; KontrolerAkcji also reads Escape and closes its panels in the same
        // frame.
        Time.timeScale = pauza ? 0 : 1;

    }

    public void AktywacjaPanelu(string nazwaKol)
    {
        // PATRZ RuchGracza.cs -> OnTriggerEnter2D ...
        switch (nazwaKol)
        {
            case "Dom":
                panelMieszkanie.SetActive(true);
                Amieszkanie = true;
                break;

            case "Drzwi":
                panelDrzwi.SetActive(true);
                // Child 1 of the door panel is shown only when posiadaWytrych is true; both
                // branches set it explicitly on every entry.
                if (posiadaWytrych)
                {
                    panelDrzwi.transform.GetChild(1).gameObject.SetActive(true);
                } else
                {
                    panelDrzwi.transform.GetChild(1).gameObject.SetActive(false);
                }
                Adrzwi = true;
                break;

            case "Praca":
                // Entering work clears poPracy; WyjdzZ sets it again before PoPracy resets the
                // earnings.
                poPracy = false;
                panelPraca.SetActive(true);
                Apraca = true;
                break;

            case "Bank":
                panelBank.SetActive(true);
                Abank = true;
                break;

            case "Silownia":
                panelSilownia.SetActive(true);
                Asilownia = true;
                break;

            case "Pub":
                panelPub.SetActive(true);
                Apub = true;
                break;

            case "Szkola":
                panelSzkola.SetActive(true);
                Aszkola = true;
                break;

            case "Sklep":
                panelSklep.SetActive(true);
                Asklep = true;
                break;

            // Tags with no case open nothing and set no flag.
            default:
                break;
        }
    }

    public void BtnWlamywanie()
    {
        panelDrzwi.SetActive(false);
        panelWlam.SetActive(true);
        Awlam = true;
        Adrzwi = false;
    }

    public void BtnWejdzDoMieszkania()
    {
        // Hides the panel's own background and children 1 and 2 and shows child 0; WyjdzZ restores
        // exactly these four settings.
        Amieszkanie = true;

        panelMieszkanie.GetComponent<Image>().enabled = false;
        panelMieszkanie.transform.GetChild(1).gameObject.SetActive(false);
        panelMieszkanie.transform.GetChild(2).gameObject.SetActive(false);
        panelMieszkanie.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void BtnOmin()
    {
        // Only the first flagged panel among mieszkanie, drzwi and wlam is closed; location panels
        // such as praca stay open after the player walks away.
        if (Amieszkanie)
        {
            panelMieszkanie.SetActive(false);
            Amieszkanie = false;
        }
        else if(Adrzwi)
        {
            panelDrzwi.SetActive(false);
            Adrzwi = false;
        }
        else if (Awlam)
        {
            panelWlam.SetActive(false);
            Awlam = false;
        }

    }

    public void BtnWyjdzMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void BtnWyjdzPulpit()
    {
        Application.Quit();
    }

    public void WyjdzZ()
    {
        // The else-if chain closes one panel per call, checking mieszkanie first, so two flags set
        // at once need two calls.
        if (Amieszkanie)
        {
            panelMieszkanie.GetComponent<Image>().enabled = true;
            panelMieszkanie.transform.GetChild(1).gameObject.SetActive(true);
            panelMieszkanie.transform.GetChild(2).gameObject.SetActive(true);
            panelMieszkanie.transform.GetChild(0).gameObject.SetActive(false);

            panelMieszkanie.SetActive(false);
            Amieszkanie = false;
        }
        else if (Apraca)
        {
            poPracy = true;
            Apraca = false;
            panelPraca.SetActive(false);
            praca.PoPracy(poPracy);
            
        }
        else if (Abank)
        {
            panelBank.SetActive(false);
            Abank = false;
        }
        else if (Asilownia)
        {
            panelSilownia.SetActive(false);
            Asilownia = false;
        }
        else if (Apub)
        {
            panelPub.SetActive(false);
            Apub = false;
        }
        else if (Aszkola)
        {
            panelSzkola.SetActive(false);
            Aszkola = false;
        }
        else if (Asklep)
        {
            panelSklep.SetActive(false);
            Asklep = false;
        }

    }
}
