/*
 * Declares Przedmiot, a value-type item record that Sklep fills and edits in place.
 */
using UnityEngine;

internal class Konstruktory
{
    public struct Przedmiot
    {
        public string nazwa;
        public float napojenie;
        public float najedzenie;
        public int koszt;
        public int ilosc;
        public bool nielegalne;
    }
}
