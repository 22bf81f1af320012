/*
 * Gathers the direct children of Sloty into listaSlotow at Start and logs an error when fewer than
 * twelve slots are found.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Ekwipunek : MonoBehaviour
{
    public GameObject Sloty;

    private List<Transform> listaSlotow = new List<Transform>();

    // Start is called before the first frame update
    void Start()
    {
        UstalIloscSlotow();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void UstalIloscSlotow()
    {

        // Clearing first means a repeat call rebuilds the list instead of appending duplicates.
        listaSlotow.Clear();

        for(int i = 0; i < Sloty.transform.childCount; i++)
        {
            listaSlotow.Add(Sloty.transform.GetChild(i));
        }

        if(listaSlotow.Count <= 0 || listaSlotow.Count < 12)
        {
            Debug.LogError("Coś poszło nie tak! Brakuje jednego lub kilku slotów!");
        }

    }
}
