/*
 * Plays the game through Gra.Wykonaj as a person's typed commands would, and checks the returned
 * screen or script fields reached through FindObjectsOfType. xUnit builds a new GraTesty for each
 * test, so the constructor gives every test the invariant culture, for dot decimals in both
 * commands and screens, and a fresh game from Gra.Uruchom. Engine, Input and Time are static and
 * shared by every test, so the tests must run one at a time.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays Gra's scenes as a person does, in a folder of its own (zapis.txt).
public class GraTesty
{
    public GraTesty()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        Gra.Uruchom();
    }

    /// <summary>
    /// Runs every command in order and keeps only the last screen, so assertions see the state
    /// after the whole sequence.
    /// </summary>
    private static string Graj(params string[] komendy) => komendy.Select(Gra.Wykonaj).ToList()[^1];

    /// <summary>
    /// Returns the first active component of the type. When none is active, this throws
    /// IndexOutOfRangeException.
    /// </summary>
    private static T Znajdz<T>() where T : Component => Object.FindObjectsOfType<T>()[0];

    [Fact]
    public void GrajWczytujeMiastoAWyjdzKonczyGre()
    {
        var ekran = Graj("klik Graj", "czekaj 1");
        Assert.Contains("Gracz: (400, 300)", ekran);
        Assert.Contains("Godzina: 06:0", ekran);
        Gra.Uruchom();
        Graj("klik Wyjdz");
        Assert.True(Application.quit);
    }

    [Fact]
    public void GraczChodziIBiega()
    {
        Graj("klik Graj");
        // The extra 0.02 s frame applies the last walking axes, so a one-second walk ends 37 units
        // right of 400.
        Assert.Contains("Gracz: (437, 300)", Graj("idz 1 0 1", "czekaj 0.02"));
        // FixedUpdate moves by the axes of the frame before, so a second's run makes 49 steps of 1.2.
        Assert.Contains("Gracz: (378.2, 300)", Graj("idz -1 0 1 biegiem"));
    }

    [Fact]
    public void PoSkosieGraczIdzie06NaKazdejOsi()
    {
        Graj("klik Graj");
        // Going diagonally, each axis gets 0.6 of the 37 units a straight walk covers, which gives
        // 22.2.
        Assert.Contains("Gracz: (422.2, 322.2)", Graj("idz 1 1 1", "czekaj 0.02"));
    }

    [Fact]
    public void StrefyOtwierajaSwojePanele()
    {
        Graj("klik Graj");
        // 1.3 s of walking brings the player into the zone's touching range, and walking back for
        // as long leaves it.
        Assert.Contains("Przyciski: Wejdz, Omin", Graj("idz 0 1 1.3"));
        Assert.DoesNotContain("Mieszkanie", Graj("klik Omin", "idz 0 -1 1.3"));
        foreach (var (x, y, panel) in new[] { (0, 1, "Mieszkanie"), (0, -1, "Drzwi"), (1, 0, "Praca"), (-1, 0, "Bank"),
            (1, 1, "Siłownia"), (-1, 1, "Pub"), (1, -1, "Szkoła"), (-1, -1, "Sklep") })
        {
            var ekran = Graj($"idz {x} {y} 1.3");
            Assert.Contains(panel, ekran);
            if (panel == "Drzwi")
                Assert.Contains("Przyciski: Omin", ekran);
            // The flat's Wyjdz is in the hidden Wnetrze and Drzwi has none, so for x = 0 the panel
            // closes only by walking out.
            if (x != 0)
                Assert.DoesNotContain(panel, Graj("klik Wyjdz"));
            Assert.DoesNotContain(panel, Graj($"idz {-x} {-y} 1.3"));
        }
        // Writes the manager's private posiadaWytrych by reflection, so that Wlam opens the
        // break-in panel.
        Engine.Set(GameManager.instancja, "posiadaWytrych", true);
        Assert.Contains("Włamanie", Graj("idz 0 -1 1.3", "klik Wlam"));
        Assert.DoesNotContain("Włamanie", Graj("idz 0 1 1.3"));
    }

    [Fact]
    public void SpacMoznaOdDwudziestej()
    {
        var ekran = Graj("klik Graj", "idz 0 1 1", "klik Wejdz", "klik Spij", "czekaj 0.3");
        Assert.Contains("Info: Jeszcze nie można spać", ekran);
        Assert.Contains("Dzień: 1 ", ekran);
        Assert.Contains("Zzz: Można iść spać", Graj("czekaj 200"));
        ekran = Graj("klik Spij", "czekaj 0.3");
        // Sleeping moves the clock to 07:00 of the next day.
        Assert.Equal(7, Znajdz<Zegar>().godzina);
        Assert.Contains("Dzień: 2 ", ekran);
        Assert.DoesNotContain("Mieszkanie", Graj("klik Wyjdz"));
        Assert.Contains("Przyciski: Wejdz, Omin", Graj("idz 0 -1 1", "idz 0 1 1"));
    }

    [Fact]
    public void PracaPlaciWedlugWiedzy()
    {
        Assert.Contains("Przyciski: Wyjdz, Zatrudnij", Graj("klik Graj", "idz 1 0 1"));
        var ekran = Graj("klik Zatrudnij", "klik Pracuj", "czekaj 0.02");
        Assert.Contains("Przyciski: Wyjdz, Zwolnij, Pracuj", ekran);
        // A beginner's work click pays 0.25$. With wiedza at 25 one click pays 3$, so the cash
        // becomes 998 + 3 = 1001 and the earned sum 0.25 + 3 = 3.25.
        Assert.Contains("Kasa: 0.25$", ekran);
        Assert.Contains("Zarobione: 0.25$", ekran);
        Assert.Contains("Status pracownika: Stażysta", ekran);
        Znajdz<Praca>().statyGracza.wiedza = 25;
        Znajdz<Pieniadze>().posiadane = 998;
        ekran = Graj("klik Pracuj", "czekaj 0.02");
        Assert.Contains("Kasa: 1001$", ekran);
        Assert.Contains("Zarobione: 3.25$", ekran);
        Assert.Contains("Status pracownika: Majster Klepka", ekran);
        Assert.Contains("Zarobione: 0$", Graj("klik Wyjdz", "idz -1 0 1", "idz 1 0 1"));
    }

    [Fact]
    public void SklepSprzedajeZaPieniadzeZPortfela()
    {
        // Two waters and a bread go in, then one water comes out, and taking out a pizza that is
        // not in the basket changes nothing. Water at 3$ and bread at 4$ make 7$, which 0$ cannot
        // pay.
        var ekran = Graj("klik Graj", "idz -1 -1 1.3", "klik BtnDodajWoda", "klik BtnDodajWoda", "klik BtnDodajChleb",
            "klik BtnWyciagnijWoda", "klik BtnWyciagnijPizza", "klik Kup");
        Assert.Contains("Woda       Koszt: 3$     Ilość w koszyku: 1szt.", ekran);
        Assert.Contains("Zakupy w koszyku: 2", ekran);
        Assert.Contains("Suma: brak środków na koncie!", ekran);
        Znajdz<Pieniadze>().posiadane = 10;
        Assert.Contains("Suma: 7$", Graj("czekaj 0.02"));
        ekran = Graj("klik Kup");
        Assert.Contains("Kasa: 3$", ekran);
        Assert.Contains("W portfelu: 3$", ekran);
        Assert.Contains("Zakupy w koszyku: 0", ekran);
        Assert.Contains("Suma: 0$", Graj("klik BtnDodajPizza", "klik Oproznij"));
    }

    [Fact]
    public void KlawiszePokazujaPaneleIPauze()
    {
        var ekran = Graj("klik Graj", "klawisz E", "klawisz R");
        Assert.Contains("Ekwipunek", ekran);
        Assert.Contains("Wiedza: 0pkt", ekran);
        Assert.Equal(12, Znajdz<Ekwipunek>().Sloty.transform.childCount);
        Assert.DoesNotContain("Ekwipunek", Graj("klawisz E"));
        ekran = Graj("klawisz Escape");
        Assert.DoesNotContain("Wiedza", ekran);
        Assert.Contains("Przyciski: Zapisz, Wczytaj, Menu, Pulpit", ekran);
        // While the game is paused, neither the clock's seconds nor the player's position change.
        double sekunda = Znajdz<Zegar>().sekunda;
        Assert.Contains("Gracz: (400, 300)", Graj("idz 1 0 1"));
        Assert.Equal(sekunda, Znajdz<Zegar>().sekunda);
        Assert.DoesNotContain("Pauza", Graj("klawisz Escape"));
        // Leaving for the menu and pressing Graj again rebuilds the city with the player at the
        // start.
        Assert.Contains("Gracz: (400, 300)", Graj("klawisz Escape", "klik Menu", "klik Graj"));
        Graj("klawisz Escape", "klik Pulpit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void ZapisIWczytanieStanuGry()
    {
        Assert.Contains("Zapisano pomyślnie.", Graj("klik Graj", "czekaj 0.3"));
        string Stan()
        {
            var praca = Znajdz<Praca>();
            return $"{Znajdz<Pieniadze>().posiadane} {praca.zatrudniony} {praca.statyGracza.wiedza} {Znajdz<Zegar>().godzina}";
        }
        void Ustaw(float kasa, bool zatrudniony, int wiedza, double godzina)
        {
            var praca = Znajdz<Praca>();
            (Znajdz<Pieniadze>().posiadane, praca.zatrudniony, praca.statyGracza.wiedza, Znajdz<Zegar>().godzina) = (kasa, zatrudniony, wiedza, godzina);
        }
        // F2 and F3, then the pause panel's Zapisz and Wczytaj, each bring back exactly what was
        // saved. Going to the menu and back into the city also restores the last save.
        Ustaw(5, true, 3, 15);
        Graj("klawisz F2");
        Ustaw(0, false, 0, 9);
        Assert.Contains("Wczytano pomyślnie.", Graj("klawisz F3"));
        Assert.Equal("5 True 3 15", Stan());
        Ustaw(7, false, 1, 10);
        Graj("klawisz Escape", "klik Zapisz");
        Ustaw(0, true, 0, 9);
        Graj("klik Wczytaj");
        Assert.Equal("7 False 1 10", Stan());
        Assert.Contains("Wczytano pomyślnie.", Graj("klik Menu", "klik Graj"));
        Assert.Equal("7 False 1 10", Stan());
    }

    [Fact]
    public void ZegarLiczyGodzinyDniIMiesiace()
    {
        Graj("klik Graj", "czekaj 0.02");
        var zegar = Znajdz<Zegar>();
        (zegar.sekunda, zegar.minuta, zegar.godzina) = (0, 59, 6);
        Assert.Contains("Godzina: 07:00", Graj("czekaj 0.3"));
        // Each case starts at 23:59 and ends on the next day. January has 31 days, February 28 and
        // April 30, and after 31 December the year moves from 2022 to 2023. The spaces after the
        // numbers keep, say, "Miesiąc: 1" from matching "Miesiąc: 12".
        foreach (var (dzien, miesiac, kalendarz) in new[] { (30, 1, "Dzień: 31  Miesiąc: 1  Rok: 2022"),
            (31, 1, "Dzień: 1  Miesiąc: 2 "), (27, 2, "Dzień: 28  Miesiąc: 2 "), (28, 2, "Dzień: 1  Miesiąc: 3 "),
            (29, 4, "Dzień: 30  Miesiąc: 4 "), (30, 4, "Dzień: 1  Miesiąc: 5 "), (31, 12, "Dzień: 1  Miesiąc: 1  Rok: 2023") })
        {
            (zegar.sekunda, zegar.minuta, zegar.godzina, zegar.dzien, zegar.miesiac) = (0, 59, 23, dzien, miesiac);
            Assert.Contains(kalendarz, Graj("czekaj 0.3"));
        }
    }
}
