// Gra: the host's part, here instead of the Unity editor and player. It builds in code the scenes and the prefab
// that the scripts load, wired as the editor would wire them, and lets a person play by typed commands.
// No game rule lives here: the rules are the scripts' in src/Assets/Scripts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Gra
{
    /// <summary>
    /// Prints the first screen. It then runs one typed line at a time and prints the screen that
    /// line leaves, until standard input ends or Application.quit is set.
    /// </summary>
    public static void Main()
    {
        Uruchom();
        Console.WriteLine(Ekran());
        string linia;
        while (!Application.quit && (linia = Console.ReadLine()) != null)
            Console.WriteLine(Wykonaj(linia));
    }

    /// <summary>
    /// Resets the quit flag and the time scale, so a second call, as the tests make, starts a fresh
    /// game. It registers the scenes in build order, Menu at 0 and Miasto at 1, for both LoadScene
    /// overloads, and loads the menu.
    /// </summary>
    public static void Uruchom()
    {
        Application.quit = false;
        Time.timeScale = 1;
        Engine.scenes = new() { ("Menu", Menu), ("Miasto", Miasto) };
        // The player is built once, as the prefab that Resources.Load("Gracz/Gracz") returns. Its
        // constructor puts it in Engine.objects, but the scene load below clears that list, so the
        // prefab itself never runs or shows on screen.
        var gracz = new GameObject("Gracz");
        gracz.AddComponent<RuchGracza>();
        gracz.AddComponent<PotrzebyGracza>();
        // Against the zones' 20 by 20 trigger boxes, this 10 by 10 box touches a zone while both
        // centre distances are under 15, since Triggers needs |dx| * 2 < 10 + 20.
        gracz.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
        Resources.prefabs["Gracz/Gracz"] = gracz;
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Runs one command and returns the new screen, or a message for a line it cannot read. An
    /// empty line is one of these: there s[0] throws IndexOutOfRangeException, which is caught
    /// below.
    /// </summary>
    public static string Wykonaj(string linia)
    {
        var s = linia.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The invariant culture makes the dot the decimal separator whatever the machine's locale.
        // Text that is not a number throws FormatException.
        float Liczba(int i) => float.Parse(s[i], CultureInfo.InvariantCulture);
        try
        {
            switch (s[0])
            {
                case "klik" when s.Length == 2:
                    // FindObjectsOfType skips inactive hierarchies, so a button on a hidden panel
                    // cannot be clicked. Among same-named buttons, such as the several Wyjdz, the
                    // first in creation order wins.
                    var przycisk = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == s[1]);
                    if (przycisk == null)
                        return "Nie ma przycisku: " + s[1];
                    przycisk.onClick.Invoke();
                    Engine.Frame();
                    break;
                case "klawisz" when s.Length == 2:
                    // A name that is not a KeyCode makes First throw InvalidOperationException,
                    // which is reported as not understood. Engine.Frame clears Input.down, so the
                    // press lasts exactly this frame.
                    Input.down.Add(Enum.GetValues<KeyCode>().First(k => k.ToString() == s[1]));
                    Engine.Frame();
                    break;
                // && binds tighter than ||, so the command is either "x y seconds" or "x y seconds
                // biegiem". Running also holds Left Shift for the whole wait.
                case "idz" when s.Length == 4 || s.Length == 5 && s[4] == "biegiem":
                    var (x, y, sekundy) = (Liczba(1), Liczba(2), Liczba(3));
                    Input.axes["Horizontal"] = x;
                    Input.axes["Vertical"] = y;
                    if (s.Length == 5)
                        Input.held.Add(KeyCode.LeftShift);
                    Czekaj(sekundy);
                    Input.axes.Clear();
                    Input.held.Clear();
                    break;
                case "czekaj" when s.Length == 2:
                    Czekaj(Liczba(1));
                    break;
                default:
                    return "Nie rozumiem: " + linia;
            }
        }
        catch (Exception e) when (e is FormatException || e is InvalidOperationException || e is IndexOutOfRangeException)
        {
            return "Nie rozumiem: " + linia;
        }
        return Ekran();
    }

    /// <summary>
    /// Turns seconds into frames at the fixed unscaled step of 0.02 s, rounded: 1 s gives 50 frames
    /// and 0.3 s gives 15, whatever the time scale.
    /// </summary>
    private static void Czekaj(float sekundy)
    {
        for (int i = 0; i < Math.Round(sekundy / Time.unscaledDeltaTime); i++)
            Engine.Frame();
    }

    /// <summary>
    /// Lists each active player's position to two decimals, then every non-empty text on active
    /// objects, then the names of the active buttons. All of them follow the creation order of
    /// Engine.objects, on which the tests' "Przyciski:" checks depend.
    /// </summary>
    public static string Ekran()
    {
        var linie = UnityEngine.Object.FindObjectsOfType<RuchGracza>()
            .Select(g => $"Gracz: ({g.transform.position.x:0.##}, {g.transform.position.y:0.##})")
            .Concat(UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.text).Where(t => t != ""))
            .Append("Przyciski: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Button>().Select(b => b.name)));
        return string.Join(Environment.NewLine, linie);
    }

    private static GameObject Obiekt(string nazwa, GameObject rodzic, bool aktywny = true)
    {
        var obiekt = new GameObject(nazwa) { activeSelf = aktywny };
        if (rodzic != null)
            obiekt.transform.SetParent(rodzic.transform);
        return obiekt;
    }

    private static Text Tekst(GameObject rodzic, string tresc = "")
    {
        var tekst = Obiekt("Tekst", rodzic).AddComponent<Text>();
        tekst.text = tresc;
        return tekst;
    }

    private static GameObject Przycisk(GameObject rodzic, string nazwa, Action klik)
    {
        var przycisk = Obiekt(nazwa, rodzic);
        przycisk.AddComponent<Button>().onClick.AddListener(klik);
        return przycisk;
    }

    private static void Menu()
    {
        var menu = Obiekt("Menu", null).AddComponent<MenuGlowne>();
        Tekst(menu.gameObject, "Menu główne");
        Przycisk(menu.gameObject, "Graj", menu.BtnGraj);
        Przycisk(menu.gameObject, "Tworcy", menu.BtnTworcy);
        Przycisk(menu.gameObject, "Wyjdz", menu.BtnWyjdz);
    }

    /// <summary>
    /// One GameManager object carries all of the city's managers. A canvas holds their texts and
    /// the panels the manager shows, which are hidden at first, and eight trigger zones surround
    /// the start. Every reference is set here, by public field or by Engine.Set, before Engine.Load
    /// sends Awake.
    /// </summary>
    private static void Miasto()
    {
        var obiekt = Obiekt("GameManager", null);
        var manager = obiekt.AddComponent<GameManager>();
        var zegar = obiekt.AddComponent<Zegar>();
        var pieniadze = obiekt.AddComponent<Pieniadze>();
        var praca = obiekt.AddComponent<Praca>();
        var sklep = obiekt.AddComponent<Sklep>();
        var ekwipunek = obiekt.AddComponent<Ekwipunek>();
        var dane = obiekt.AddComponent<PrzechowywaczDanych>();

        var plotno = Obiekt("Canvas", null);
        pieniadze.txtKasa = Tekst(plotno);
        Engine.Set(zegar, "zegar", Tekst(plotno));
        Engine.Set(zegar, "kalendarz", Tekst(plotno));
        dane.infoTxt = Tekst(plotno);

        // Each panel starts inactive under the canvas, with its title as its first text, so the
        // title is on screen only while the panel is shown.
        GameObject Panel(string tytul)
        {
            var panel = Obiekt("Panel" + tytul, plotno, false);
            Tekst(panel, tytul);
            return panel;
        }
        GameObject Miejsce(string tytul)
        {
            var panel = Panel(tytul);
            Przycisk(panel, "Wyjdz", manager.WyjdzZ);
            return panel;
        }

        // The flat's Spij, Jedz and Wyjdz buttons sit in the inactive Wnetrze, so only Wejdz and
        // Omin can be clicked until Wnetrze is activated.
        manager.panelMieszkanie = Obiekt("PanelMieszkanie", plotno, false);
        manager.panelMieszkanie.AddComponent<Image>();
        var wnetrze = Obiekt("Wnetrze", manager.panelMieszkanie, false);
        var dom = wnetrze.AddComponent<Dom>();
        dom.zegar = zegar;
        // The house gets the needs component of the prefab itself, not that of a player copy in
        // the scene.
        dom.potrzeby = ((GameObject)Resources.Load("Gracz/Gracz")).GetComponent<PotrzebyGracza>();
        dom.spanieTxt = Tekst(wnetrze);
        Przycisk(wnetrze, "Spij", dom.BtnSpij);
        Przycisk(wnetrze, "Jedz", dom.BtnJedz);
        Przycisk(wnetrze, "Wyjdz", manager.WyjdzZ);
        Przycisk(manager.panelMieszkanie, "Wejdz", manager.BtnWejdzDoMieszkania);
        Przycisk(manager.panelMieszkanie, "Omin", manager.BtnOmin);
        Tekst(manager.panelMieszkanie, "Mieszkanie");

        manager.panelDrzwi = Panel("Drzwi");
        Przycisk(manager.panelDrzwi, "Wlam", manager.BtnWlamywanie);
        Przycisk(manager.panelDrzwi, "Omin", manager.BtnOmin);
        manager.panelWlam = Panel("Włamanie");
        Przycisk(manager.panelWlam, "Omin", manager.BtnOmin);

        manager.panelPraca = Miejsce("Praca");
        // These button fields are private, so Engine.Set writes them by reflection. A name that
        // GetField cannot find makes that call throw NullReferenceException.
        Engine.Set(praca, "btnZatrudnij", Przycisk(manager.panelPraca, "Zatrudnij", praca.BtnZatrudnij));
        Engine.Set(praca, "btnZwolnij", Przycisk(manager.panelPraca, "Zwolnij", praca.BtnZwolnij));
        Engine.Set(praca, "btnPracuj", Przycisk(manager.panelPraca, "Pracuj", praca.BtnPracuj));
        praca.txtZarobione = Tekst(manager.panelPraca);
        praca.txtKlasaPracownika = Tekst(manager.panelPraca);

        manager.panelBank = Miejsce("Bank");
        manager.panelSilownia = Miejsce("Siłownia");
        manager.panelPub = Miejsce("Pub");
        manager.panelSzkola = Miejsce("Szkoła");
        manager.panelSzkola.AddComponent<Szkola>();

        manager.panelSklep = Miejsce("Sklep");
        Engine.Set(sklep, "koszyk", Tekst(manager.panelSklep));
        // Each good gets a text field named in lower case plus T, so Woda gives wodaT. It also
        // gets the buttons BtnDodajWoda and BtnWyciagnijWoda, the names the tests click.
        foreach (var przedmiot in new[] { "Woda", "Kafala", "Kieliszkowe", "Pizza", "Chleb", "Kanapka" })
        {
            Engine.Set(sklep, przedmiot.ToLower() + "T", Tekst(manager.panelSklep));
            // Both variables are declared inside the loop before they are assigned, so each is
            // captured per good. A click therefore hands Sklep the transform of the very button
            // clicked.
            GameObject dodaj = null, wyciagnij = null;
            dodaj = Przycisk(manager.panelSklep, "BtnDodaj" + przedmiot, () => sklep.DodajDoKosza(dodaj.transform));
            wyciagnij = Przycisk(manager.panelSklep, "BtnWyciagnij" + przedmiot, () => sklep.WyjmijZKoszyka(wyciagnij.transform));
        }
        Engine.Set(sklep, "sumaTxt", Tekst(manager.panelSklep));
        pieniadze.txtWportfeluSklep = Tekst(manager.panelSklep);
        Przycisk(manager.panelSklep, "Kup", sklep.BtnKupWybrane);
        Przycisk(manager.panelSklep, "Oproznij", sklep.BtnOproznijKoszyk);

        var panelEq = Panel("Ekwipunek");
        ekwipunek.Sloty = Obiekt("Sloty", panelEq);
        for (int i = 1; i <= 12; i++)
            Obiekt("Slot" + i, ekwipunek.Sloty).AddComponent<Image>();
        var panelStaty = Panel("Statystyki");
        Tekst(panelStaty);
        var staty = panelStaty.AddComponent<StatystykiGracza>();
        praca.statyGracza = staty;
        dane.statystykiGracza = staty;
        var kontroler = plotno.AddComponent<KontrolerAkcji>();
        Engine.Set(kontroler, "panelEq", panelEq);
        Engine.Set(kontroler, "panelStaty", panelStaty);

        manager.panelPauzy = Panel("Pauza");
        Przycisk(manager.panelPauzy, "Zapisz", dane.BtnZapisz);
        Przycisk(manager.panelPauzy, "Wczytaj", dane.BtnFnkWczytaj);
        Przycisk(manager.panelPauzy, "Menu", manager.BtnWyjdzMenu);
        Przycisk(manager.panelPauzy, "Pulpit", manager.BtnWyjdzPulpit);

        // The zones, 40 units from the player's start (400, 300): see README.md.
        foreach (var (miejsce, x, y) in new[] { ("Dom", 0, 40), ("Drzwi", 0, -40), ("Praca", 40, 0), ("Bank", -40, 0),
            ("Silownia", 40, 40), ("Pub", -40, 40), ("Szkola", 40, -40), ("Sklep", -40, -40) })
        {
            // The start point lies 40 away from each zone on at least one axis, beyond the 15 that
            // touching needs, so a new game touches no zone.
            var strefa = Obiekt(miejsce, null);
            strefa.tag = miejsce;
            strefa.transform.position = new Vector3(400 + x, 300 + y, 0);
            var kolider = strefa.AddComponent<BoxCollider2D>();
            kolider.size = new Vector2(20, 20);
            kolider.isTrigger = true;
        }
    }
}
