/*
 * Makes an enemy attack on a repeating timer. Every timerBeforeShot seconds it sets the Attack
 * animator trigger. Attack fires a projectile toward negative x through Shooter.
 */
using UnityEngine;

public class EnemiesController : MonoBehaviour
{
    Animator animator;
    Shooter shooterScript;
    float curentTimerBeforeShot = -1;
    [SerializeField] float timerBeforeShot;

    private void Start()
    {
        curentTimerBeforeShot = timerBeforeShot;
        animator = GetComponent<Animator>();
        shooterScript = GetComponent<Shooter>();
    }
    private void Update()
    {
        curentTimerBeforeShot -= Time.deltaTime;
        // Firing only in (-1, 0] and then resetting gives one trigger per period; a
        // timerBeforeShot of 2 triggers about every 2 seconds.
        if (curentTimerBeforeShot<=0 && curentTimerBeforeShot> -1)
        {
            curentTimerBeforeShot = timerBeforeShot;
            animator.SetTrigger("Attack");
        }
    }
    public void Attack()
    {
        shooterScript.Shoot(-1);
    }
}
