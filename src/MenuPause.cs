/*
 * Pauses and resumes by setting the global time scale, and leaves for the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuPause : MonoBehaviour
{
    public void pause()
    {
        Time.timeScale = 0;
    }

    public void reprendre()
    {
        Time.timeScale = 1;
    }

    public void MenuPrincipale()
    {
        SceneManager.LoadScene("Menu");
        // The time scale is static and outlives the scene change, so it has to be set back to 1
        // here.
        Time.timeScale = 1;
    }
}
