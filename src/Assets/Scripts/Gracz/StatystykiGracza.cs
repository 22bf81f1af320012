/*
 * Keeps the player's wiedza score and writes it to the second child's Text once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatystykiGracza : MonoBehaviour
{

    private Text txtWiedza;

    public int wiedza;

    int zdobywanaWiedza;

    void Start()
    {

        txtWiedza = transform.GetChild(1).GetComponent<Text>();

        UstawStatystyki();

    }

    void Update()
    {

        AktualizujStatystyki();

    }


    private void UstawStatystyki()
    {

        zdobywanaWiedza = 0;

        txtWiedza.text = "Wiedza: " + wiedza.ToString() + "pkt";

    }

    private void AktualizujStatystyki()
    {

        // Exactly 20 accumulated points turn into one wiedza point, and the counter starts again.
        if(zdobywanaWiedza == 20)
        {

            zdobywanaWiedza = 0;

            wiedza++;

        }

    }
}
