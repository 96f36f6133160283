/*
 * When the player enters this trigger, it copies the running "scorecount" into "Score" and raises
 * the "mort" flag, which Player.Update turns into the game-over screen.
 */
using UnityEngine;

public class InObjectDeath : MonoBehaviour
{
    public GameObject spawner;
    public GameObject player;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player" )
        {
            PlayerPrefs.SetFloat("Score", PlayerPrefs.GetFloat("scorecount"));
            PlayerPrefs.SetFloat("mort", 1);
        }
    }
}
