/*
 * Ends a character's life. For the player it freezes time with timeScale 0 and opens the death
 * screen through UIStateMachine; for anything else it destroys this object.
 */
using UnityEngine;

public class Death : MonoBehaviour
{
    [SerializeField] bool isPlayer;
    [SerializeField] UIStateMachine stateMachine;

    public void KillCharacter()
    {
        if (isPlayer)
        {   Time.timeScale = 0;
            stateMachine.OpenCloseScreen(GlobalStringVar.screens.DeathScreen,true);

           
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
