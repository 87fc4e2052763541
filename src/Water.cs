/*
 * Returns an entering player to the last saved position, which also starts the blink.
 */
using UnityEngine;

public class Water : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
            collision.GetComponent<PlayerScript>().LoadPosition();
    }
}
