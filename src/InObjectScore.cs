/*
 * Adds one to the running "scorecount" pref each time the player enters this trigger.
 */
using UnityEngine;

public class InObjectScore : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            PlayerPrefs.SetFloat("scorecount", PlayerPrefs.GetFloat("scorecount") + 1);
        }
    }
}
