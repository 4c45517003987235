/*
 * Runs a delayed explosion started by the player. Entering the trigger shows the sprite and starts
 * a countdown of timeToExplosion. When the countdown drops below zero, FixedUpdate enlarges the
 * object to scale 3, plays the explosion animation, enables the PointEffector2D and destroys
 * ParentObject 0.25 s later. Both timers are decremented every frame in Update.
 */
using UnityEngine;

public class Exsplosijn : MonoBehaviour
{
    [SerializeField] PointEffector2D effecte;
    [SerializeField] float timeToExplosion;
    [SerializeField] GameObject ParentObject;
    float curentTimer=-1;
    float timExsposion=-1;
    SpriteRenderer sprit;
    Animator Animator;
    private void Start()
    {
        sprit=GetComponent<SpriteRenderer>();
        Animator = GetComponent<Animator>();
    }
    private void Update()
    {
        curentTimer -= Time.deltaTime;
        timExsposion -= Time.deltaTime;

    }

    private void FixedUpdate()
    {
        // The (-1, 0) band fires once, and resetting to -1 stops it repeating. Entering again
        // before the parent is destroyed restarts the countdown.
        if (curentTimer < 0&&curentTimer>-1)
        {
            curentTimer = -1;
            transform.localScale = new Vector3(3, 3, 0);
            Animator.SetTrigger("Exspolosion");
            effecte.enabled=true;
            timExsposion = 0.5f;
            Destroy(ParentObject, 0.25f);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            sprit.enabled = true;
            curentTimer = timeToExplosion;

        }
    }

}
