/*
 * Keeps the camera at the offset from the player it had at Start, reapplying it every physics
 * step.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    [SerializeField] private Transform playerTransform;
    Vector3 offset;
    private void Start()
    {
        offset = transform.position - playerTransform.position;
    }

    private void FixedUpdate()
    {

        transform.position = playerTransform.position + offset;
    }

}
