/*
 * A coin on the board. The player collecting it adds 1 to "piece" and hides it. If it is not
 * collected, it hides itself after five hexagon triggers.
 */
using UnityEngine;

public class PiecePrefab : MonoBehaviour
{
    public float count;
    void Update()
    {
        // count resets whenever the coin hides, so the next time it is activated it again survives
        // five hexagons.
        if (count == 5)
        {
            this.gameObject.SetActive(false);
            count = 0;
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Hexagon")
        {
            count = count + 1;
        }
        if (collision.tag == "Player")
        {
            PlayerPrefs.SetFloat("piece", PlayerPrefs.GetFloat("piece") + 1);
            count = 0;
            this.gameObject.SetActive(false);
        }
    }
}
