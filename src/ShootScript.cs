/*
 * Counts a three-second cooldown down each frame. Once it reaches zero, Fire1 spawns a bullet at
 * firePoint, pushes it along the point's up direction and restarts the cooldown.
 */
using UnityEngine;

public class ShootScript : MonoBehaviour
{
    public Transform firePoint;
    public GameObject bulletPrefab;

    public float bulletForce = 20f;
    public float counter = 3; 
    public bool canShoot;

    // Update is called once per frame
    void Update()
    {
        counter -= Time.deltaTime;
        print(counter);
        if(counter <= 0)
        {
            // Clamping at zero keeps the counter from drifting negative while it waits for a shot.
            counter = 0;
            canShoot = true;
        }
        if (Input.GetButtonDown("Fire1") && canShoot)
        {
            Shoot();
            counter = 3;
            canShoot = false;
        }
    }

    void Shoot()
    {
        
        if (canShoot == true)
        {
            GameObject bullet = Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
            Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
            rb.AddForce(firePoint.up * bulletForce, ForceMode2D.Impulse);
        }
    }
}
