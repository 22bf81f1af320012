/*
 * Stores two public need values: najedzenie starts at 100 and wypoczecie at 25.
 */
using UnityEngine;

public class PotrzebyGracza : MonoBehaviour
{
    public float najedzenie = 100;
    public float wypoczecie = 25;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
