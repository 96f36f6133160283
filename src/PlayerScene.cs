/*
 * While InGame is false, it swaps the game object for the menu object every frame. Start sets
 * InGame to true.
 */
using UnityEngine;

public class PlayerScene : MonoBehaviour
{
    public bool InGame;
    public GameObject Ingame;
    public GameObject Menu;
    void Start()
    {
        InGame = true;
    }
    void Update()
    {
        if (!InGame)
        {
            Ingame.SetActive(false);
            Menu.SetActive(true);
        }
    }
}
