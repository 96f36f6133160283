/*
 * Shows the selected skin in game. The index is read once at Start. Each frame, the matching shape
 * is switched on, but if that slot is not bought, the plain shape is shown instead and the saved
 * choice is reset to 0.
 */
using UnityEngine;

public class SkinSelect : MonoBehaviour
{
    public GameObject rond;
    public GameObject triangle;
    public GameObject losange;
    public GameObject Cinqcoter;
    public GameObject Sixcoter;
    public GameObject Septcoter;
    public GameObject Huitcoter;
    public GameObject etoile;
    float chooseAcces1, chooseAcces2, chooseAcces3, chooseAcces4, chooseAcces5, chooseAcces6, chooseAcces7;
    /// <summary>
    /// Read only at Start, so later writes to the pref do not change it. A rejected choice is
    /// therefore checked again every frame.
    /// </summary>
    float chooseCount;

    void Start()
    {
        chooseCount = PlayerPrefs.GetFloat("chooseCount");
    }

    void Update()
    {
        chooseAcces1 = PlayerPrefs.GetFloat("choosecount1");
        chooseAcces2 = PlayerPrefs.GetFloat("choosecount2");
        chooseAcces3 = PlayerPrefs.GetFloat("choosecount3");
        chooseAcces4 = PlayerPrefs.GetFloat("choosecount4");
        chooseAcces5 = PlayerPrefs.GetFloat("choosecount5");
        chooseAcces6 = PlayerPrefs.GetFloat("choosecount6");
        chooseAcces7 = PlayerPrefs.GetFloat("choosecount7");

        // Other shapes are never switched off here, so the scene has to start with only the right
        // one active.
        if (chooseCount == 0)
        {
            rond.SetActive(true);


        }
        if (chooseCount == 1)
        {
            triangle.SetActive(true);
            // For example, a saved index of 3 with choosecount3 at 0 switches Cinqcoter on and
            // then off in the same frame, shows rond, and stores 0 for later scenes.
            if (chooseAcces1 == 0)
            {
                rond.SetActive(true);
                triangle.SetActive(false);
                PlayerPrefs.SetFloat("chooseCount", 0);
            }
        }
        if (chooseCount == 2)
        {
            losange.SetActive(true);
            if (chooseAcces2 == 0)
            {
                rond.SetActive(true);
                losange.SetActive(false);
                PlayerPrefs.SetFloat("chooseCount", 0);
            }
        }
        if (chooseCount == 3)
        {

            Cinqcoter.SetActive(true);
            if (chooseAcces3 == 0)
            {
                rond.SetActive(true);
                Cinqcoter.SetActive(false);
                PlayerPrefs.SetFloat("chooseCount", 0);
            }
        }

        if (chooseCount == 4)
        {
            Sixcoter.SetActive(true);
            if (chooseAcces4 == 0)
            {
                rond.SetActive(true);
                Sixcoter.SetActive(false);
                PlayerPrefs.SetFloat("chooseCount", 0);
            }
        }
        if (chooseCount == 5)
        {
            Septcoter.SetActive(true);
            if (chooseAcces5 == 0)
            {
                rond.SetActive(true);
                Septcoter.SetActive(false);
                PlayerPrefs.SetFloat("chooseCount", 0);
            }
        }
        if (chooseCount == 6)
        {
            Huitcoter.SetActive(true);
            if (chooseAcces6 == 0)
            {
                rond.SetActive(true);
                Huitcoter.SetActive(false);
                PlayerPrefs.SetFloat("chooseCount", 0);
            }
        }
        if (chooseCount == 7)
        {
            etoile.SetActive(true);
            if (chooseAcces7 == 0)
            {
                rond.SetActive(true);
                etoile.SetActive(false);
                PlayerPrefs.SetFloat("chooseCount", 0);
            }
        }
    }
}
