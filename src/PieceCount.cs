/*
 * Shows the saved "piece" balance every frame.
 */
using UnityEngine;
using TMPro;

public class PieceCount : MonoBehaviour
{
    public TextMeshProUGUI pieceUI;
    
    void Start()
    {
  
    }

    void Update()
    {
        pieceUI.text = PlayerPrefs.GetFloat("piece").ToString();
    }
}
