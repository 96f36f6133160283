/*
 * One hexagon ring. It starts at a random rotation and scale 1.5, shrinks by speedScale every
 * second, and destroys itself once its scale reaches 0.05.
 */
using UnityEngine;

public class Hexagon : MonoBehaviour
{
    public Rigidbody2D rb;
    public GameObject Menu;
    public float speedScale = 0.45f;
    void Start()
    {
        rb.rotation = Random.Range(0f, 360f);
        transform.localScale = Vector3.one * 1.5f;
    }

    void Update()
    {
        // At the starting rate of 0.38 that Spawner sets, going from 1.5 down to 0.05 takes about
        // 3.8 seconds.
        transform.localScale -= Vector3.one * speedScale * Time.deltaTime;
        if(transform.localScale.x <= 0.05f)
        {
            Destroy(gameObject);
        }
    }
}
