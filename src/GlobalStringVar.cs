/*
 * Holds shared names for input axes and buttons read through Unity's Input class, plus the screen
 * identifiers that UIStateMachine.OpenCloseScreen switches on.
 */
using UnityEngine;

public class GlobalStringVar
{
    public const string HORIZONTAL_AXIS = "Horizontal";
    public const string VERTICAL_AXIS = "Vertical";
    public const string JUMP_BUTTON = "Jump";
    public const string INTERACTION_BUTTON = "Interaction";
    public const string FIRE_BUTTON = "Fire1";
    public enum screens 
    {
        HUD=1,
        DeathScreen=2,
            
    }
}
