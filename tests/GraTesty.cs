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

    private static string Graj(params string[] komendy) => komendy.Select(Gra.Wykonaj).ToList()[^1];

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
}
