/*
 * Runs the shop panel for the shape selector. Each frame it reads which shapes are bought
 * ("choosecount1" to "choosecount7") and which index is selected ("chooseCount", written by
 * ChooseSkin). It then shows either the owned marker or the price, coin counter and buy object for
 * that one slot. The public chooseCountN methods do the buying: each takes its price from the
 * "piece" balance and marks its slot as bought. Update picks up that change on the next frame.
 */
using UnityEngine;
using TMPro;

public class BuySkin : MonoBehaviour
{
    /// <summary>
    /// Copy of the "chooseCount" pref, read again every frame. Index 0 is the free shape and 1 to 7
    /// are the buyable slots.
    /// </summary>
    public float chooseCount;
    public GameObject pieceCount;
    /// <summary>
    /// possede is shown when the current shape is owned or free. pieceCount is shown only while a
    /// price is on screen.
    /// </summary>
    public GameObject possede;
    /// <summary>
    /// Ownership flags for slots 1 to 7. Update can only set them to true, so once a slot is bought
    /// it stays owned for the life of this object.
    /// </summary>
    public bool choosebuy1, choosebuy2, choosebuy3, choosebuy4, choosebuy5, choosebuy6, choosebuy7;
    public TextMeshProUGUI choosebuyUI1;
    public TextMeshProUGUI choosebuyUI2;
    public TextMeshProUGUI choosebuyUI3;
    public TextMeshProUGUI choosebuyUI4;
    public TextMeshProUGUI choosebuyUI5;
    public TextMeshProUGUI choosebuyUI6;
    public TextMeshProUGUI choosebuyUI7;
    public GameObject choosebuyOBG1;
    public GameObject choosebuyOBG2;
    public GameObject choosebuyOBG3;
    public GameObject choosebuyOBG4;
    public GameObject choosebuyOBG5;
    public GameObject choosebuyOBG6;
    public GameObject choosebuyOBG7;
    /// <summary>
    /// Raw pref values. 1 means bought, and a key that was never set reads as 0, which means not
    /// bought.
    /// </summary>
    float chooseAcces1, chooseAcces2, chooseAcces3, chooseAcces4, chooseAcces5, chooseAcces6, chooseAcces7;


    /// <summary>
    /// Clears every flag, so ownership comes only from prefs starting with the first Update.
    /// </summary>
    void Start()
    {
        choosebuy1 = false;
        choosebuy2 = false;
        choosebuy3 = false;
        choosebuy4 = false;
        choosebuy5 = false;
        choosebuy6 = false;
        choosebuy7 = false;
    }

    void Update()
    {
        // Prefs are read again each frame, so a purchase made through chooseCountN shows up on the
        // next frame without any further call.
        chooseAcces1 = PlayerPrefs.GetFloat("choosecount1");
        chooseAcces2 = PlayerPrefs.GetFloat("choosecount2");
        chooseAcces3 = PlayerPrefs.GetFloat("choosecount3");
        chooseAcces4 = PlayerPrefs.GetFloat("choosecount4");
        chooseAcces5 = PlayerPrefs.GetFloat("choosecount5");
        chooseAcces6 = PlayerPrefs.GetFloat("choosecount6");
        chooseAcces7 = PlayerPrefs.GetFloat("choosecount7");
        if (chooseAcces1 == 1)
        {
            choosebuy1 = true;
        }
        if (chooseAcces2 == 1)
        {
            choosebuy2 = true;
        }
        if (chooseAcces3 == 1)
        {
            choosebuy3 = true;
        }
        if (chooseAcces4 == 1)
        {
            choosebuy4 = true;
        }
        if (chooseAcces5 == 1)
        {
            choosebuy5 = true;
        }
        if (chooseAcces6 == 1)
        {
            choosebuy6 = true;
        }
        if (chooseAcces7 == 1)
        {
            choosebuy7 = true;
        }
        chooseCount = PlayerPrefs.GetFloat("chooseCount");
        // Index 0 never has a price, so only the owned marker is shown. A value outside 0 to 7, or
        // a fraction, matches no branch, and the objects keep the state they had the frame before.
        if (chooseCount == 0)
        {
            possede.SetActive(true);
            pieceCount.SetActive(false);
            choosebuyOBG1.SetActive(false);
            choosebuyOBG2.SetActive(false);
            choosebuyOBG3.SetActive(false);
            choosebuyOBG4.SetActive(false);
            choosebuyOBG5.SetActive(false);
            choosebuyOBG6.SetActive(false);
            choosebuyOBG7.SetActive(false);
        }
        // Every index branch follows this pattern. For example, with chooseCount 1 and
        // choosecount1 still 0, the text reads 50 and only choosebuyOBG1 stays visible. After
        // buying, choosebuy1 turns true and the panel switches to possede.
        if (chooseCount == 1)
        {
            if (choosebuy1 == false)
            {
                // The price text is written only while the slot is unowned. The shown prices (50,
                // 100, 150, 200, 300, 350, 500) must match the amounts taken off in the matching
                // chooseCountN method.
                choosebuyUI1.text = 50.ToString();
                possede.SetActive(false);
                pieceCount.SetActive(true);
                choosebuyOBG1.SetActive(true);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
            // An owned slot gets the same layout as the free index 0.
            if (choosebuy1 == true)
            {
                possede.SetActive(true);
                pieceCount.SetActive(false);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
        }

        if (chooseCount == 2)
        {
            if (choosebuy2 == false)
            {
                choosebuyUI2.text = 100.ToString();
                possede.SetActive(false);
                pieceCount.SetActive(true);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(true);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
            if (choosebuy2 == true)
            {
                possede.SetActive(true);
                pieceCount.SetActive(false);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
        }
        if (chooseCount == 3)
        {
            if (choosebuy3 == false)
            {
                choosebuyUI3.text = 150.ToString();
                possede.SetActive(false);
                pieceCount.SetActive(true);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(true);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
            if (choosebuy3 == true)
            {
                possede.SetActive(true);
                pieceCount.SetActive(false);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
        }
        if (chooseCount == 4)
        {
            if (choosebuy4 == false)
            {
                choosebuyUI4.text = 200.ToString();
                possede.SetActive(false);
                pieceCount.SetActive(true);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(true);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
            if (choosebuy4 == true)
            {
                possede.SetActive(true);
                pieceCount.SetActive(false);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
        }

        if (chooseCount == 5)
        {
            if (choosebuy5 == false)
            {
                choosebuyUI5.text = 300.ToString();
                possede.SetActive(false);
                pieceCount.SetActive(true);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(true);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
            if (choosebuy5 == true)
            {
                possede.SetActive(true);
                pieceCount.SetActive(false);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
        }
        if (chooseCount == 6)
        {
            if (choosebuy6 == false)
            {
                choosebuyUI6.text = 350.ToString();
                possede.SetActive(false);
                pieceCount.SetActive(true);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(true);
                choosebuyOBG7.SetActive(false);

            }
            if (choosebuy6 == true)
            {
                possede.SetActive(true);
                pieceCount.SetActive(false);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
        }
        if (chooseCount == 7)
        {
            if (choosebuy7 == false)
            {
                choosebuyUI7.text = 500.ToString();
                possede.SetActive(false);
                pieceCount.SetActive(true);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(true);
            }
            if (choosebuy7 == true)
            {
                possede.SetActive(true);
                pieceCount.SetActive(false);
                choosebuyOBG1.SetActive(false);
                choosebuyOBG2.SetActive(false);
                choosebuyOBG3.SetActive(false);
                choosebuyOBG4.SetActive(false);
                choosebuyOBG5.SetActive(false);
                choosebuyOBG6.SetActive(false);
                choosebuyOBG7.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Buys slot 1. With a "piece" balance of 120, it leaves 70 and sets choosecount1 to 1. With
    /// 40, nothing changes.
    /// </summary>
    public void chooseCount1()
    {
        // The comparison is >=, so a balance of exactly 50 is enough and leaves 0.
        if (PlayerPrefs.GetFloat("piece")>= 50)
        {
            PlayerPrefs.SetFloat("choosecount1", 1);
            PlayerPrefs.SetFloat("piece", PlayerPrefs.GetFloat("piece") - 50);
        }
    }
    public void chooseCount2()
    {
        if (PlayerPrefs.GetFloat("piece") >= 100)
        {
            PlayerPrefs.SetFloat("choosecount2", 1);
            PlayerPrefs.SetFloat("piece", PlayerPrefs.GetFloat("piece") - 100);
        }
    }
    public void chooseCount3()
    {
        if (PlayerPrefs.GetFloat("piece") >= 150)
        {
            PlayerPrefs.SetFloat("choosecount3", 1);
            PlayerPrefs.SetFloat("piece", PlayerPrefs.GetFloat("piece") - 150);
        }
    }
    public void chooseCount4()
    {
        if (PlayerPrefs.GetFloat("piece") >= 200)
        {
            PlayerPrefs.SetFloat("choosecount4", 1);
            PlayerPrefs.SetFloat("piece", PlayerPrefs.GetFloat("piece") - 200);
        }
    }
    public void chooseCount5()
    {
        if (PlayerPrefs.GetFloat("piece") >= 300)
        {
            PlayerPrefs.SetFloat("choosecount5", 1);
            PlayerPrefs.SetFloat("piece", PlayerPrefs.GetFloat("piece") - 300);
        }
    }
    public void chooseCount6()
    {
        if (PlayerPrefs.GetFloat("piece") >= 350)
        {
            PlayerPrefs.SetFloat("choosecount6", 1);
            PlayerPrefs.SetFloat("piece", PlayerPrefs.GetFloat("piece") - 350);
        }
    }
    public void chooseCount7()
    {
        if (PlayerPrefs.GetFloat("piece") >= 500)
        {
            PlayerPrefs.SetFloat("choosecount7", 1);
            PlayerPrefs.SetFloat("piece", PlayerPrefs.GetFloat("piece") - 500);
        }
    }
}
