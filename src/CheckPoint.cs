/*
 * Activates a checkpoint the first time the player enters its trigger. It swaps the off flashlight
 * object for the on one and stores this position as the player's respawn point, which
 * RestartPlayer uses.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    [SerializeField] GameObject FlashlightOn;
    [SerializeField] GameObject FlashlightOff;
    /// <summary>
    /// Cleared on the first activation, so later entries do nothing.
    /// </summary>
    bool isOff=true;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player")&&isOff)
        {
            isOff = false;
            FlashlightOff.SetActive(false);
            FlashlightOn.SetActive(true);
            print(other.gameObject.name);
            other.gameObject.transform.root.gameObject.GetComponent<PlayerMovement>().restartPlayerPos=gameObject.transform.position;
        }
    }


}
