/*
 * Stores the player's current position as the respawn point when the player enters this trigger.
 */
using UnityEngine;

public class Savepoint : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
            collision.GetComponent<PlayerScript>().SavePosition();
    }
}
