/*
 * E toggles the inventory panel and R the stats panel; Escape, which GameManager also reads for
 * pause, closes both.
 */
using UnityEngine;

public class KontrolerAkcji : MonoBehaviour
{

    [SerializeField] private GameObject panelEq;
    [SerializeField] private GameObject panelStaty;

    bool eq = false;
    bool staty = false;

    void Start()
    {
        
    }

    void Update()
    {
        AktywatorAkcji();
    }

    private void AktywatorAkcji()
    {

        // Escape is handled first, so pressing Escape and E in the same frame leaves the inventory
        // open.
        if(Input.GetKeyDown(KeyCode.Escape))
        {

            eq = false;
            staty = false;

        }

        if(Input.GetKeyDown(KeyCode.E))
        {

            eq = !eq;

        }

        panelEq.SetActive(eq);

        if (Input.GetKeyDown(KeyCode.R))
        {

            staty = !staty;

        }

        panelStaty.SetActive(staty);

    }
}
