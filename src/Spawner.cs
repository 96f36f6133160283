/*
 * Creates a hexagon at the origin once every 1/spawnRate seconds, choosing red or orange at
 * random. Every 5 seconds it also raises the shrink rate on both prefabs, so later hexagons close
 * in faster.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public GameObject HexagonPrefabRed;
    public GameObject HexagonPrefabOrange;
    public float spawnRate = 1f;
    private float nextTimeToSpawn;
    public float speed;
    public float color;
    bool spawn = true;
    IEnumerator Wait()
    {
        while (true)
        {
            yield return new WaitForSeconds(5);
            // This changes the prefab, not the copies already spawned, so only hexagons created
            // after this point shrink faster. After 50 seconds the rate is 0.38 + 10 × 0.02 =
            // 0.58.
            HexagonPrefabRed.GetComponent<Hexagon>().speedScale += 0.02f;
            HexagonPrefabOrange.GetComponent<Hexagon>().speedScale += 0.02f;
        }
    }
    private void Start()
    {
        // Start puts the shared prefab value back to 0.38, because Wait raises it on the prefab
        // itself.
        HexagonPrefabRed.GetComponent<Hexagon>().speedScale = 0.38f;
        HexagonPrefabOrange.GetComponent<Hexagon>().speedScale = 0.38f;
        StartCoroutine(Wait());
    }
    void Update()
    {
        // The integer Range excludes 3, so this gives 1 or 2, for red or orange.
        color = UnityEngine.Random.Range(1, 3);
        if (Time.time >= nextTimeToSpawn && spawn)
        {
            if (color == 1)
            {
                Instantiate(HexagonPrefabRed, Vector3.zero, Quaternion.identity);
            }
            if (color == 2)
            {
                Instantiate(HexagonPrefabOrange, Vector3.zero, Quaternion.identity);
            }
            // With spawnRate 1, the wait is 1 second. A spawnRate of 0 makes the next time
            // infinite, and nothing spawns after that.
            nextTimeToSpawn = Time.time + 1f / spawnRate;
        }
    }
}
