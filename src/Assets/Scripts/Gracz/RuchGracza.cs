/*
 * Moves the player from keyboard axes: Update reads input, FixedUpdate scales and applies it, and
 * trigger contacts open or close panels via GameManager.instancja.
 */
using UnityEngine;

public class RuchGracza : MonoBehaviour
{
    /// <summary>
    /// Applied to both axes on diagonal input: (1,1) becomes (0.6,0.6), a length of about 0.85
    /// instead of 1.41.
    /// </summary>
    private float limitSzybkosci = 0.6f;

    private float szybkoscChodzenia = 37;
    private float szybkoscBiegania = 60;

    private Vector3 ruchDelta;

    private float vertical;
    private float horizontal;

    void Start()
    {
        transform.position = new Vector3(400, 300, -1);
    }

    void Update()
    {

        horizontal = Input.GetAxis("Horizontal");
        vertical = Input.GetAxis("Vertical");

        ruchDelta = new Vector3(horizontal, vertical, 0);

    }

    private void FixedUpdate()
    {

        if (horizontal != 0 && vertical != 0)
        {
            horizontal *= limitSzybkosci;
            vertical *= limitSzybkosci;
            ruchDelta = new Vector3(horizontal, vertical, 0);
        }

        if (Input.GetKey(KeyCode.LeftShift))
        {

            // Inside FixedUpdate, Time.deltaTime is the fixed step, so running covers 60 units per
            // second and walking covers 37.
            transform.Translate(ruchDelta * szybkoscBiegania * Time.deltaTime);

        }
        else
        {
            transform.Translate(ruchDelta * szybkoscChodzenia * Time.deltaTime);
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {

        GameManager.instancja.AktywacjaPanelu(collision.transform.tag);

    }

    private void OnTriggerExit2D(Collider2D collision)
    {

        GameManager.instancja.BtnOmin();

    }
}
