/*
 * Reports ground contact by counting Ground-tagged colliders inside this trigger and publishing
 * whether the count is above zero. PlayerMovement copies the result every physics step.
 */
using UnityEngine;

public class CheckIsGraund : MonoBehaviour
{
    public bool isOverlapCircle;
    /// <summary>
    /// A count rather than a flag, so leaving one of two overlapping ground pieces still reads as
    /// grounded.
    /// </summary>
    int numberIntersections;

    private void Update()
    {
        if (numberIntersections>0)
        {
            isOverlapCircle = true;
        }
        else
        {
            isOverlapCircle = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Ground"))
        {
            numberIntersections++;
        }

    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Ground"))
        {
            numberIntersections--;
        }

    }
}
