/*
 * Spawns projectiles for the player or an enemy. Each frame it picks the left or right fire point
 * from this sprite's flipX. Shoot instantiates the bullet there, rotates it -90 degrees about z,
 * and flips its sprite vertically when this sprite is flipped. It then sets the bullet's x
 * velocity to plus or minus fireSpeed, keeping its y velocity.
 */
using UnityEngine;

public class Shooter : MonoBehaviour
{
     [SerializeField]  GameObject bullet;
    [SerializeField]  Transform firePointR;
    [SerializeField] Transform firePointL;
    [SerializeField]  float fireSpeed;
    [SerializeField] bool isPlayer;
    SpriteRenderer spriteRenderer;
    Transform curentfirePoint;
    private void Start()
    {
        spriteRenderer= GetComponent<SpriteRenderer>();
        // Writes the side onto the prefab's DamagDiller, so bullets instantiated from it carry
        // that value.
        bullet.GetComponent<DamagDiller>().isPlayer= isPlayer;
    }
    private void Update()
    {
        if (spriteRenderer.flipX)
        {
            curentfirePoint = firePointL;
        }
        else
        {
            curentfirePoint = firePointR;
        }

    }
    public void Shoot(float direction)
    {
       GameObject curentPuleta= Instantiate(bullet, curentfirePoint.position, Quaternion.identity);
        Rigidbody2D rb=curentPuleta.GetComponent<Rigidbody2D>();
        curentPuleta.transform.rotation= Quaternion.Euler(0,0,-90);
        if (spriteRenderer.flipX)
        {
            curentPuleta.GetComponent <SpriteRenderer>().flipY = true;
        }
        
        // Only the sign matters: 0 or below fires toward negative x, as with EnemiesController's
        // -1.
        if (direction>0)
        {
            rb.linearVelocity = new Vector2(fireSpeed * 1, rb.linearVelocity.y);
        }
        else
        {
            rb.linearVelocity = new Vector2(fireSpeed * -1, rb.linearVelocity.y);
        }

    }

}
