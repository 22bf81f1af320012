/*
 * Button handlers: BtnGraj loads the scene named Miasto, and BtnWyjdz quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuGlowne : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void BtnGraj()
    {

        SceneManager.LoadScene("Miasto");

    }

    public void BtnTworcy()
    {

    }

    public void BtnWyjdz()
    {

        Application.Quit();

    }
}
