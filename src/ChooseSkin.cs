/*
 * Lets the player step through eight shapes with left and right buttons. Start loads the saved
 * index. Update clamps it to 0 to 7, shows that shape and saves it back to "chooseCount" every
 * frame, where the shop and in-game skin scripts read it.
 */
using UnityEngine;

public class ChooseSkin : MonoBehaviour
{
    public float chooseCount;
    public GameObject rond;
    public GameObject triangle;
    public GameObject losange;
    public GameObject Cinqcoter;
    public GameObject Sixcoter;
    public GameObject Septcoter;
    public GameObject Huitcoter;
    public GameObject etoile;
    void Start()
    {
        chooseCount = PlayerPrefs.GetFloat("chooseCount");
    }
    void Update()
    {
        // The clamp runs before the shape checks, so a press past either end takes effect as 0 or
        // 7.
        if (chooseCount < 0)
        {
            chooseCount = 0;
        }
        if (chooseCount > 7)
        {
            chooseCount = 7;
        }
        if (chooseCount == 0)
        {
            // Each branch hides only the shapes at the index just above and just below. That is
            // enough only while each press moves the index by exactly one.
            rond.SetActive(true);
            triangle.SetActive(false);

        }
        if(chooseCount == 1)
        {
            triangle.SetActive(true);
            rond.SetActive(false);
            losange.SetActive(false);
        }
        if(chooseCount == 2)
        {

            triangle.SetActive(false);
            losange.SetActive(true);
            Cinqcoter.SetActive(false);
        }
        if(chooseCount == 3)
        {
            losange.SetActive(false);
            Cinqcoter.SetActive(true);
            Sixcoter.SetActive(false);
        }

        if(chooseCount == 4)
        {
            Cinqcoter.SetActive(false);
            Sixcoter.SetActive(true);
            Septcoter.SetActive(false);
        }
        if (chooseCount == 5)
        {
            Sixcoter.SetActive(false);
            Septcoter.SetActive(true);
            Huitcoter.SetActive(false);
        }
        if (chooseCount == 6)
        {
            Septcoter.SetActive(false);
            Huitcoter.SetActive(true);
            etoile.SetActive(false);
        }
        if (chooseCount == 7)
        {
            Huitcoter.SetActive(false);
            etoile.SetActive(true);
        }
        PlayerPrefs.SetFloat("chooseCount", chooseCount);
    }
    public void gauchePressed()
    {
        chooseCount -= 1;
    }
    public void droitePressed()
    {
        chooseCount += 1;
    }
}
