/*
 * Runs a round. It resets the score and death prefs at start, shows game over when the "mort" flag
 * appears, mirrors "scorecount" onto the label, and turns the player on each tap. The first tap
 * also starts the spawners and hides the touch prompt.
 */
using UnityEngine;
using TMPro;

public class Player : MonoBehaviour
{
    public GameObject player;
    public GameObject TouchTo;
    public GameObject Spawner;
    public GameObject SpawnPiece;
    public GameObject GameOver;
    public float GameOver_Q;
    public TextMeshProUGUI score;
    public float scorecount;

    void Start()
    {
        // Clears the values that the trigger scripts add to or set, so a new round starts at 0 and
        // alive.
        PlayerPrefs.SetFloat("scorecount", 0);
        PlayerPrefs.SetFloat("mort", 0);
    }
    void Update()
    {

        GameOver_Q = PlayerPrefs.GetFloat("mort");
        if(GameOver_Q == 1) 
        {
            GameOver.SetActive(true);
            player.SetActive(false);
            // The flag is cleared after it is handled, so the game-over objects are switched only
            // once per death.
            PlayerPrefs.SetFloat("mort", 0);
        }
        // The label is set before scorecount is read again, so it shows the value from the
        // previous frame.
        score.text = scorecount.ToString();
        scorecount = PlayerPrefs.GetFloat("scorecount");
        if(Input.touchCount > 0)
        {
            // Acts only on the frame a touch lifts. Each tap therefore turns once, by one side of a
            // hexagon (60 degrees) whatever the frame rate, and not at all while paused.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                SpawnPiece.SetActive(true);
                Spawner.SetActive(true);
                TouchTo.SetActive(false);
                Vector2 touch = Input.GetTouch(0).position;
                double halfWidth;
                halfWidth = Screen.width / 2d;
                // A touch exactly on the centre line matches neither branch and does not turn.
                if(touch.x < halfWidth)
                {
                    player.transform.Rotate(Vector3.forward * 60 * Time.timeScale);
                }
                else if (touch.x > halfWidth)
                {
                    player.transform.Rotate(new Vector3(0, 0, -60) * Time.timeScale);
                }
            }

        }
        
    }
}
