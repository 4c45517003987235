/*
 * Moves this trigger object one step along a list of points each time the player enters it, and
 * stops after the last point. Positions are copied at Start, so later movement of the point
 * transforms does not change the path.
 */
using UnityEngine;

public class DialogueSystem : MonoBehaviour
{
    [SerializeField] Transform[] movePoints;
    int currentPointIndex=0;
    bool isCanMove = true;
    Vector3[] moveCordsList;

    private void Start()
    {
        moveCordsList =new Vector3[movePoints.Length];
        for (int i = 0; i < movePoints.Length; i++)
        {
            moveCordsList[i] = movePoints[i].position;
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
                MoveToNexstPoint();
        }
    }
    private void MoveToNexstPoint()
    {
        if (isCanMove)
        {
            // With 3 points, the first three entries move to points 0, 1 and 2; the index then
            // reaches 3, which disables further moves.
            gameObject.transform.position = moveCordsList[currentPointIndex];
            currentPointIndex++;
            if (currentPointIndex >= movePoints.Length)
            {
                isCanMove = false;
            }
        }

    }
}
