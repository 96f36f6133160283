/*
 * Every 5 seconds, a coroutine picks one of four coin objects. Update activates that coin on the
 * next frame, and the flag makes sure each pick is used only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PieceInGame : MonoBehaviour
{
    public GameObject Piece_H;
    public GameObject Piece_B;
    public GameObject Piece_G;
    public GameObject Piece_D;
    public float spawn;
    private bool spawn_Q;
    IEnumerator Wait()
    {
        while (true)
        {
            yield return new WaitForSeconds(5);
            // The integer Range excludes its upper bound, so this gives 1 to 4, one value for each
            // coin. A coin that is already active just stays active.
            spawn = UnityEngine.Random.Range(1, 5);
            spawn_Q = true;
        }
    }
    void Start()
    {
        StartCoroutine(Wait());
        // Runs after StartCoroutine, but the first pick comes only after 5 seconds, so the flag
        // starts out false anyway.
        spawn_Q = false;
    }

    void Update()
    {
        if (spawn_Q)
        {
            if(spawn == 1)
            {
                Piece_H.SetActive(true);
            } 
            if(spawn == 2)
            {
                Piece_B.SetActive(true);
            }
            if (spawn== 3)
            {
                Piece_G.SetActive(true);
            }
            if (spawn == 4)
            {
                Piece_D.SetActive(true);
            }
            spawn_Q = false;
        }
    }
}
