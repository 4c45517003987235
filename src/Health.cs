/*
 * Holds hit points and damage handling for a character. TakeDamage subtracts the damage and checks
 * for death, then starts invulnerability during which the sprite alternates red and white every
 * flickerCycle seconds. Characters with an AIController get animator parameters (TacDamag, Dead)
 * rather than a call to Death.KillCharacter. HealthReset restores full health when the player
 * respawns.
 */
using System.Collections;
using UnityEngine;

public class Health : MonoBehaviour
{
    [SerializeField] public float maxHealth;
    [SerializeField] public float invulnerabilityTimer;
    [SerializeField] public float flickerCycle;

    public float currentHealth;
     /// <summary>
     /// Decremented every frame; turnOff ends invulnerability only when it finds this value in (-1,
     /// 0].
     /// </summary>
     float timerDamageReaction=-1;
    bool canTakeDamage=true;
    Death deathSkript ;
    private AIController controller;
    private IEnumerator turnOn()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.red;
        canTakeDamage = false;
        yield return new WaitForSeconds(flickerCycle);
        StartCoroutine(turnOff());  
        
    }
    /// <summary>
    /// After each white phase, invulnerability ends if the timer has reached (-1, 0]; otherwise
    /// another red phase starts. With invulnerabilityTimer 1 and flickerCycle 0.2, the checks at
    /// 0.4 and 0.8 s see 0.6 and 0.2 and continue, and the check at 1.2 s sees -0.2 and ends.
    /// </summary>
    private IEnumerator turnOff()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        yield return new WaitForSeconds(flickerCycle);
        if (timerDamageReaction<=0 && timerDamageReaction>-1)
        {
            timerDamageReaction = -1;
            canTakeDamage = true;
        }
        else
        {
            StartCoroutine(turnOn());
        }
        
    }
    private void Awake()
    {
        deathSkript = GetComponent<Death>();
        // Done in Awake so health is full before any Start runs, including HPControler reading it.
        currentHealth = maxHealth;
        controller = GetComponent<AIController>();
    }

    private void Update()
    {
        timerDamageReaction -=Time.deltaTime;
    }

    public void TakeDamage(float damage)
    {
        if (canTakeDamage)
        {
            currentHealth -= damage;
            CheckIsAlive();
            timerDamageReaction = invulnerabilityTimer;
            StartCoroutine(turnOn());
            // Only AI-driven characters play a damage reaction animation.
            if (controller!=null)
            {
                    GetComponent<Animator>().SetTrigger("TacDamag");
            }

        }
    }

    

    private void CheckIsAlive()
    {
        print (controller);
        if (currentHealth <= 0f)
        {
            // AI enemies are sent into a Dead animation instead of being removed here.
            if (controller != null)
            {
                GetComponent<Animator>().SetBool("Dead", true);
            }
            else
            {
                deathSkript.KillCharacter();
            }
            
        }

    }
    public void HealthReset()
    {
        currentHealth=maxHealth;
    }
}
