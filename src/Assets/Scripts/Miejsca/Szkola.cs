/*
 * MonoBehaviour whose BtnPrzeczytajLekture delegates to WyswietlPytanie; that is the only call
 * between its methods.
 */
using UnityEngine;

public class Szkola : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void BtnPrzeczytajLekture()
    {

        WyswietlPytanie();

    }

    private void WyswietlPytanie()
    {

    }

    private void BtnPoznajLudzi()
    {

    }

    private void RozmawiajZeZnajomymi()
    {

    }

}
