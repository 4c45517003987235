/*
 * Runs the player's Fire1 attack combo. A press starts an attack only when none is in progress: it
 * sets the animator's Attack integer to the current step, plays the attack sound and shoots in
 * PlayerMovement's facing direction. EndAttack ends the attack, advances the step through 1 to 4,
 * and opens a window; if the window expires before the next press, the combo restarts at step 1.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerMovement))]
public class AttacControulere : MonoBehaviour
{
    Animator Animator;

    /// <summary>
    /// -1 means no window is open; Update resets the combo only while the countdown lies in (-1,
    /// 0].
    /// </summary>
    float currentTimeWindowForNextAttack;
    int currentAttackIbdex = 1;
    PlayerMovement PlayerMovement;
    Shooter shooterScrept;
    AudioController audioController;
    public float tеimeWindowUntilNextAttack;
    public bool isAttack;

    private void Start()
    {
        Animator = GetComponent<Animator>();
        currentTimeWindowForNextAttack = -1;
        PlayerMovement = GetComponent<PlayerMovement>();
        shooterScrept=GetComponent<Shooter>();
        audioController = GetComponent<AudioController>();
    }

    private void Update()
    {
        if (Input.GetButtonDown(GlobalStringVar.FIRE_BUTTON) && isAttack==false)
        {
               isAttack = true;
                StartAttack();
        }
        currentTimeWindowForNextAttack -= Time.deltaTime;

        if (currentTimeWindowForNextAttack<=0 && currentTimeWindowForNextAttack> -1)
        {
            currentAttackIbdex = 1; 
            currentTimeWindowForNextAttack = -1;
        }

    }


    private void StartAttack()

    {

        Animator.SetInteger("Attack",currentAttackIbdex);
        audioController.AttacSound();
        shooterScrept.Shoot(PlayerMovement.PlayerDirection);
        
       

    }

    public void EndAttack()

    {
        // Steps cycle 1, 2, 3, 4, 1; ending step 4 makes the next attack step 1.
        currentAttackIbdex += 1;
        if (currentAttackIbdex>4)
        {
            currentAttackIbdex = 1;
        }

        // Setting 0 leaves the attack animation and clears isAttack, which also re-enables
        // horizontal movement in PlayerMovement.
        Animator.SetInteger("Attack", 0);
        isAttack = false;
        currentTimeWindowForNextAttack = tеimeWindowUntilNextAttack;



    }
     



}
