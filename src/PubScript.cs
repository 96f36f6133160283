/*
 * Counts calls to Pub in the "countPub" pref. When the count reaches 5, it starts the ad service,
 * shows an ad once one is ready, and resets the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PubScript : MonoBehaviour
{
    public float countPub;

    IEnumerator ShowAdWhenReady()
    {
        // Checks again once per frame until an ad is ready.
        while (!UnityEngine.Advertisements.Advertisement.IsReady())
        {
            yield return null;
        }
        UnityEngine.Advertisements.Advertisement.Show();
    }
    public void Update()
    {
        countPub = PlayerPrefs.GetFloat("countPub");
        // Because the count is reset to 0 straight away, the fifth Pub call triggers a single
        // show, and the next show comes five calls later.
        if (countPub == 5)
        {
            UnityEngine.Advertisements.Advertisement.Initialize("YOUR_GAME_ID", true);
            StartCoroutine(ShowAdWhenReady());
            PlayerPrefs.SetFloat("countPub", 0);
        }
    }
    public void Pub()
    {
        PlayerPrefs.SetFloat("countPub", PlayerPrefs.GetFloat("countPub") + 1);
    }
}
