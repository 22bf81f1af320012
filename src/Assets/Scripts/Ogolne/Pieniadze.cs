/*
 * Formats the public posiadane balance into two labels; other components change the balance, and
 * Update redraws the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pieniadze : MonoBehaviour
{
    public Text txtKasa;
    public Text txtWportfeluSklep;
    public float posiadane = 0f;

    private float ostatnieWyw;

    void Start()
    {

    }

    void Update()
    {

        if (Time.time - ostatnieWyw >= 0.2f)
        {

            SprawdzanieStanuKonta();

        }

    }

    public void SprawdzanieStanuKonta()
    {

        int tysiac = 0;

        if (posiadane >= 1000)
        {
            tysiac = (int)(posiadane / 1000);

            float reszta = posiadane % 1000;

            // Writes the integer thousands followed by the remainder padded to three digits: 1005
            // gives 1 and 005, and 1234.5 gives 1 and 234.5, shown as 1234.5$.
            txtKasa.text = "Kasa: " + tysiac.ToString() + reszta.ToString("000.##") + "$";
            txtWportfeluSklep.text = "W portfelu: " + tysiac.ToString() + reszta.ToString("000.##") + "$";

        }
        else
        {

            txtKasa.text = "Kasa: " + posiadane.ToString() + "$";
            txtWportfeluSklep.text = "W portfelu: " + posiadane.ToString() + "$";

        }



    }
}
