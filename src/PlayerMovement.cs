/*
 * Moves the player's Rigidbody2D from input passed in by PlayerInput. Horizontal speed comes from
 * an AnimationCurve evaluated at the axis value, and jumps set vertical velocity only while
 * grounded. Grounding is copied each physics step from a CheckIsGraund trigger. Horizontal input
 * is ignored while AttacControulere reports an attack. RestartPlayer returns the player to
 * restartPlayerPos, which starts at the spawn position and is moved by checkpoints.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class PlayerMovement : MonoBehaviour
{
    private Rigidbody2D rb;
    private SpriteRenderer sprite;
    private Animator animator;
    private bool isOverlapCircle;
    AttacControulere attacControulereScript;

    [Header("Movement Var")]
    [SerializeField] private float jumpForce;
    [SerializeField] private float speed;
    [SerializeField] public bool isGrounde;
    [SerializeField] private AnimationCurve AnimationCurve;

    [Header("Settings")]
    [SerializeField] private Transform groundColliderTransform;
    [SerializeField] float jumpOvset;
    public Vector3 restartPlayerPos;

    [SerializeField] private LayerMask grondeMask;
    [SerializeField] private LayerMask grondeMask2;
    /// <summary>
    /// Stores the raw axis value of the last accepted movement, e.g. 0.4, not just its sign;
    /// Shooter only tests whether it is above zero. The initial 1 means facing right before any
    /// input.
    /// </summary>
    public float PlayerDirection=1;
    [SerializeField] CheckIsGraund checkIsGraundSkript;

    private void Start()
    {
        restartPlayerPos = gameObject.transform.position;
    }


    /// <summary>
    /// Caches components in Awake so they exist before PlayerInput's first Update calls Move.
    /// </summary>
    private void Awake()
    {
        rb=GetComponent<Rigidbody2D>();
        sprite=GetComponent<SpriteRenderer>();
        animator=GetComponent<Animator>();
        attacControulereScript=GetComponent<AttacControulere>();
    }

     /// <summary>
     /// Grounding is sampled per physics step while jumps are handled per frame, so isGrounde can
     /// lag the trigger by up to one physics step.
     /// </summary>
     private void FixedUpdate()
    {
        isOverlapCircle = checkIsGraundSkript.isOverlapCircle;
        isGrounde = isOverlapCircle;
        animator.SetBool("isAir", !isGrounde);
        
    }
    public void Move(float direction, bool isJumpButtonPressed)

    {
        if (isJumpButtonPressed)
        {
            Jump();
        }

        // 0.1 dead zone. Input under it, or any input during an attack, only stops the run
        // animation and leaves the current velocity untouched.
        if (Mathf.Abs(direction)>0.1 && !attacControulereScript.isAttack)
        {
            HorizontalMovement(direction);

        }
        else
        {
            animator.SetBool("isRun", false);
        }
    }

    private void Jump()
    {
        if (isGrounde==true)
        {
            // Keeps horizontal velocity and replaces vertical velocity with jumpForce, so the
            // take-off speed does not depend on the speed of a fall.
            rb.linearVelocity = new Vector2(rb.linearVelocity.x, jumpForce);
            animator.SetTrigger("Jump");
        
        }
    }

    private void HorizontalMovement(float direction)
    {
        PlayerDirection = direction;
        if (direction > 0)
        {
            sprite.flipX = false;
            
        }
        else
        {
            sprite.flipX = true;
        }

        // The curve maps axis input to a speed factor; a curve value of 0.5 at input 1 with speed
        // 8 gives 4 units per second. Vertical velocity is kept for gravity and jumps.
        rb.linearVelocity = new Vector2(AnimationCurve.Evaluate(direction) * speed, rb.linearVelocity.y);
        animator.SetBool("isRun", true);
    }

    public void RestartPlayer()
    {
        gameObject.transform.position = restartPlayerPos;
        // Clears momentum so the player does not keep moving after being moved to the checkpoint.
        rb.linearVelocity=Vector3.zero;
        gameObject.GetComponent<Health>().HealthReset();
    }
}
