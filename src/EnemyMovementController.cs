/*
 * Drives a walking enemy with three states. It runs along x at speed and reverses direction and
 * sprite on touching an EnemyStopper. On touching the player it deals damage once and enters
 * EXPLOSION, where it stops and sets the Explosion trigger every frame.
 */
using UnityEngine;

public class EnemyMovementController : MonoBehaviour
{
    [SerializeField] float speed;
    [SerializeField] float damag;
    private const int RUN_STAT = 0;
    private const int REVERT_STAT = 1;
    private const int EXPLOSION = 2;
    private int curentState;
    private bool isCanCauseDamage = true;
    private Rigidbody2D rb;
    private Animator animator;
    private SpriteRenderer spriteRenderer;

    private void Start()
    {
        curentState = RUN_STAT;
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        switch (curentState) {
            case RUN_STAT:
                // Direction is carried by the sign of speed: speed 3 moves left at 3, and after
                // one reversal speed is -3 and the enemy moves right.
                rb.linearVelocity = Vector3.left * speed;
                break;
            // A one-frame state. Two stopper contacts before the next Update only set the state
            // twice, so the enemy reverses once.
            case REVERT_STAT:
                spriteRenderer.flipX = !spriteRenderer.flipX;
                speed = speed * -1;
                curentState = RUN_STAT;
                break;
            case EXPLOSION:
                rb.linearVelocity = Vector3.zero;
                animator.SetTrigger("Explosion");
                break;

        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("EnemyStopper"))
        {
            curentState = REVERT_STAT;
        }
        if (other.CompareTag("Player"))
        {
            curentState = EXPLOSION;
            // Limits damage to the first player contact, even if the player touches it again.
            if (isCanCauseDamage)
            {

                // Health is taken from the root of the player's hierarchy, since the tagged
                // collider may be on a child.
                other.gameObject.transform.root.gameObject.GetComponent<Health>().TakeDamage(damag);
                isCanCauseDamage = false;
            }
        }

    }
}
