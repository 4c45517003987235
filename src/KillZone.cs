/*
 * Kills the player through the assigned Death component as soon as a Player-tagged collider
 * enters, whatever its health.
 */
using UnityEngine;

public class KillZone : MonoBehaviour
{
    [SerializeField] private Death deathScript;


    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            deathScript.KillCharacter();
        }
    }
}
