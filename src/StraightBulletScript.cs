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
        // The force is moveSpeed squared times the first frame's deltaTime. For example, 7 × 7 ×
        // 0.016 ≈ 0.78, so the speed depends on frame rate.
        movement = -transform.right * Time.deltaTime * moveSpeed;
        rig.AddForce(movement * moveSpeed);
        // Removes missed bullets after 3 seconds.
        Destroy(gameObject, 3);
    }

    

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.name.Equals("Player"))
        {
            collision.GetComponent<IxmelixPlayerScript>().TakeDamage(5);
            Debug.Log("HIT!");
            Destroy(gameObject);

        }
    }
}
