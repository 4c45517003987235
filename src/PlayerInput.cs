/*
 * Reads the horizontal axis and the jump button each frame and forwards them to
 * PlayerMovement.Move. Jump uses GetButtonDown, so it is true only on the frame of the press.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerMovement))]
public class PlayerInput : MonoBehaviour
{
    PlayerMovement playerMovement;
    private void Awake()
    {
        playerMovement= GetComponent<PlayerMovement>();
    }

    private void Update()
    {
        float horizontalAxis = Input.GetAxis(GlobalStringVar.HORIZONTAL_AXIS);
        bool jumpButtonPressd= Input.GetButtonDown(GlobalStringVar.JUMP_BUTTON);

        playerMovement.Move(horizontalAxis, jumpButtonPressd);
    }
}
