/*
 * Drives a melee enemy through an integer state machine that is evaluated every frame. It walks
 * along x, pauses and resumes on random timers, and turns around when it touches an EnemyStopper
 * trigger. It chases the player horizontally when within 10 units, and attacks when the player's
 * Health is inside its trigger and the cooldown has run out. Hit applies damag to the stored
 * target, and AttakAnimTrue/AttakAnimFalse set and clear isAttackAnimation. While that flag is
 * set, running and chasing stop writing velocity.
 */
using System.Collections;
using UnityEngine;

public class AIController : MonoBehaviour
{
    [SerializeField] private float speed;
    [SerializeField] private float damag;
    [SerializeField] private float attackCooldown;
    private const int RUN_STAT = 0;
    private const int REVERT_STAT = 1;
    private const int CHASE_STAT = 2;
    private const int ATTACK_STAT = 3;
    private const int STOP_STAT = 4;
    /// <summary>
    /// Set when RUN_STAT starts StopMove and cleared only by StartMove, so at most one pause timer
    /// is scheduled per run phase. If StopMove finds the enemy chasing or attacking, it never
    /// starts StartMove, and the flag stays set.
    /// </summary>
    private bool isStop;
    private bool isCanCauseDamage = true;
    private bool isCanAttack = true;
    private bool isAttackAnimation;
    /// <summary>
    /// Holds one of the *_STAT constants above.
    /// </summary>
    private int curentState;
    private Rigidbody2D rb;
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    GameObject player;
    /// <summary>
    /// Unit x vector that starts as left; each REVERT_STAT negates it.
    /// </summary>
    Vector3 curentDiration;
    /// <summary>
    /// Player Health while the player's collider is inside this trigger; null once it leaves.
    /// </summary>
    Health target;

    /// <summary>
    /// After a random wait of 1 to 5 seconds, stops the enemy unless it is chasing or attacking,
    /// then chains StartMove to resume it.
    /// </summary>
    private IEnumerator StopMove()
    {
        yield return new WaitForSeconds(Random.Range(1f,5f));
        if (curentState!=ATTACK_STAT&&curentState!=CHASE_STAT)
        {
            curentState = STOP_STAT;
            StartCoroutine(StartMove());
        }


    }
    /// <summary>
    /// After another random 1 to 5 second wait, resumes running and clears isStop so the run state
    /// can schedule the next pause; does nothing if the state has become chase or attack.
    /// </summary>
    private IEnumerator StartMove()
    {
        yield return new WaitForSeconds(Random.Range(1f, 5f));
        if (curentState != ATTACK_STAT && curentState != CHASE_STAT)
        {
            curentState = RUN_STAT;
            isStop = false;
        }


    }
    /// <summary>
    /// Started each time Update enters ATTACK_STAT; attacks are allowed again after attackCooldown
    /// seconds.
    /// </summary>
    private IEnumerator AttacCooldownTimer()
    {
        yield return new WaitForSeconds(attackCooldown);
        isCanAttack = true;


    }
    private void Start()
    {
        curentState = RUN_STAT;
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Located by object name; the distance and direction helpers read this reference every
        // frame.
        player = GameObject.Find("Player");
        curentDiration = Vector3.left;

    }

    /// <summary>
    /// The switch runs first, then animation and facing follow the resulting velocity. Proximity
    /// and the trigger target are applied last, so they can replace the state the switch just set,
    /// and the new state takes effect on the next frame.
    /// </summary>
    private void Update()
    {
        switch (curentState) {
            case RUN_STAT:
                if (!isAttackAnimation)
                {
                    rb.linearVelocity = curentDiration * speed;
                }
                if (isStop == false) {
                     StartCoroutine(StopMove());
                     isStop = true;
                }
                break;
            // A one-frame state: it flips direction and returns to running, and the new velocity
            // is applied on the next frame.
            case REVERT_STAT:
                curentState = RUN_STAT;
                curentDiration *= -1;
                break;
            case STOP_STAT:
                rb.linearVelocity = Vector3.zero;
                break;
            case CHASE_STAT:
                if (!isAttackAnimation) { 
                rb.linearVelocity = GetDirectionToPlayer() * speed;
            }
                break;
            // The attack also lasts one frame: it marks the animation as running, fires the Hit
            // trigger, then parks the enemy in STOP_STAT, which zeroes velocity until another
            // state is set.
            case ATTACK_STAT:
                isAttackAnimation = true;
                print(curentState);
                animator.SetTrigger("Hit");
                curentState = STOP_STAT;
                break;

        }
        // IsMove is forced false during the attack animation even if some velocity remains.
        if (rb.linearVelocity.magnitude > 0 && !isAttackAnimation)
        {
            animator.SetBool("IsMove", true);
        }
        else
        {
            animator.SetBool("IsMove", false);
        }
        // Zero x velocity counts as facing left, so a stopped enemy shows flipX true.
        if (rb.linearVelocity.x>0)
        {
            spriteRenderer.flipX = false;
        } else
        {
            spriteRenderer.flipX = true;
        }
        // Within 10 units the enemy chases. While the attack animation plays it is put in RUN_STAT
        // instead, where velocity is also withheld until the flag clears.
        if (GetPlaterDistance()<10)
        {
            if (isAttackAnimation == false)
            {
                curentState = CHASE_STAT;
            }
            else
            {
                curentState = RUN_STAT;
            }
        }
        // This overrides the chase state set just above, so the next frame's switch performs the
        // attack.
        if (target!=null &&isCanAttack)
        {
            isCanAttack = false;
            curentState = ATTACK_STAT;
            StartCoroutine(AttacCooldownTimer());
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
            // Health is read from the root of the touched collider's hierarchy, so the
            // Player-tagged collider may sit on a child object.
            target = other.gameObject.transform.root.gameObject.GetComponent<Health>();
            
        }

    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            target = null;

        }

    }
    /// <summary>
    /// Full 3D distance between the two positions; Update compares it against 10.
    /// </summary>
    private float GetPlaterDistance()
    {
        return Vector3.Distance(player.transform.position, transform.position);
    }
    /// <summary>
    /// Returns (+1,0,0) when the player is to the right and (-1,0,0) otherwise, including when both
    /// share the same x, so chasing is purely horizontal.
    /// </summary>
    private Vector3 GetDirectionToPlayer()
    {
        int direction = 0;
        if ((player.transform.position.x-transform.position.x)>0)
        {
            direction =1;
        }
        else
        {
            direction = -1;
        }
        return new Vector3(direction,0,0);
    }

    /// <summary>
    /// Deals damag only if the player is still inside the trigger when this runs.
    /// </summary>
    public void Hit()
    {
        if (target!=null)
        {
            target.TakeDamage(damag);
        }

    }
    public void AttakAnimTrue() 
    {
        isAttackAnimation = true;
    }
    public void AttakAnimFalse() 
    { 
        isAttackAnimation = false; 
    }
}
