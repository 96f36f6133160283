/*
 * Button handlers that switch between the game and menu scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public void Ingame()
    {
        SceneManager.LoadScene("InGame");
    }
    public void Menu()
    {
        SceneManager.LoadScene("Menu");
    }
}
