/*
 * Damages the player once per entry into the spikes' trigger. Any collider leaving re-arms it, so
 * staying inside deals no further damage.
 */
using UnityEngine;

public class SpikesDamag : MonoBehaviour
{
    [SerializeField] float damag;
    private bool isCanDamag=true;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player")&&isCanDamag==true)
        {
            isCanDamag = false;
            other.gameObject.transform.root.gameObject.GetComponent<Health>().TakeDamage(damag);
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        isCanDamag = true;
    }
}
