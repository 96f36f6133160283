/*
 * Shows the last score and the best score, and raises "Record" whenever "Score" is higher.
 */
using UnityEngine;
using TMPro;

public class Score : MonoBehaviour
{
    public TextMeshProUGUI score;
    public TextMeshProUGUI Record;
    void Start()
    {
    }

    void Update()
    {
        score.text = PlayerPrefs.GetFloat("Score").ToString();
        Record.text = PlayerPrefs.GetFloat("Record").ToString();
        // The labels are written before the record is updated, so a new record shows on the frame
        // after.
        if(PlayerPrefs.GetFloat("Score") > PlayerPrefs.GetFloat("Record"))
        {
            PlayerPrefs.SetFloat("Record", PlayerPrefs.GetFloat("Score"));
        }
    }
}
