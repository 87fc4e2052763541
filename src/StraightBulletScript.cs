using UnityEngine;

public class StraightBulletScript : MonoBehaviour
{
    public float moveSpeed = 7f;

    Rigidbody2D rig;
    Vector2 movement;

    // Start is called before the first frame update
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        // One push of moveSpeed squared, whatever the frame rate.
        movement = -transform.right * moveSpeed;
        rig.AddForce(movement * moveSpeed);
        // Removes missed bullets after 3 seconds.
        Destroy(gameObject, 3);
    }

    

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.name.Equals("Player"))
        {
            collision.GetComponent<PlayerScript>().TakeDamage(5);
            Debug.Log("HIT!");
            Destroy(gameObject);

        }
    }
}
