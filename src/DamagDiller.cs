/*
 * Deals projectile damage on trigger contact, with the side chosen by isPlayer, which Shooter
 * writes onto the prefab. A player projectile damages Demageable objects directly. An enemy
 * projectile damages the Health at the root of a Player-tagged collider. After any contact the
 * projectile destroys itself unless the touched tag is in its side's exception list.
 */
using UnityEngine;

public class DamagDiller : MonoBehaviour
{
    [SerializeField] float damag;
    [SerializeField] public bool isPlayer;
    [SerializeField] bool isSpikes;
    /// <summary>
    /// Tags that leave a player projectile alive; Demageable is absent, so hitting a target
    /// destroys the projectile.
    /// </summary>
    private string[] DestructionExceptionPlayer= { "Player", "Projectil","EnemyStopper","Coin","Confiner"};
    /// <summary>
    /// Enemy-side exceptions; Player is absent, so an enemy projectile is destroyed when it hits
    /// the player.
    /// </summary>
    private string[] DestructionExceptionEnemy= { "Demageable", "Projectil","EnemyStopper","Coin", "Confiner"};
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (isPlayer)
        {
            if (other.CompareTag("Demageable"))
            {
                other.gameObject.GetComponent<Health>().TakeDamage(damag);

            }
            if (ExceptionCheck(other))
            {
                Destroy(gameObject);
            }

        }
        else
        {
            if (other.CompareTag("Player"))

            {
                other.gameObject.transform.root.gameObject.GetComponent<Health>().TakeDamage(damag);
            }
            if (ExceptionCheck(other))
            {
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Returns true when the contact should destroy the projectile, meaning the tag matches no
    /// exception. On the enemy side with isSpikes set, no tag ever matches, so every contact
    /// returns true.
    /// </summary>
    private bool ExceptionCheck(Collider2D checkedObject)
    {
        bool res = true;

        if (isPlayer)
        {
            for (int i = 0; i <DestructionExceptionPlayer.Length; i++)
            {
                if (checkedObject.CompareTag(DestructionExceptionPlayer[i]))
                {
                    res = false;
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < DestructionExceptionEnemy.Length; i++)
            {
                if (checkedObject.CompareTag(DestructionExceptionEnemy[i]) && !isSpikes)
                {
                    res = false;
                    break;
                }
            }
        }
        return res;
    }
}
