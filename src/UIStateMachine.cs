/*
 * Switches the HUD and death screen on and off and handles the death-screen actions.
 * RestartingLevel reloads the active scene, ContinueGame respawns the player at the last
 * checkpoint with full health, and CloseGame quits. Both restart paths set timeScale back to 1,
 * undoing the pause that Death applies when the player dies.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIStateMachine : MonoBehaviour
{
    [SerializeField] GameObject HUD;
    [SerializeField] GameObject DeathScreen;
   
    public void RestartingLevel()
    {
        // timeScale is global and survives a scene load, so it is reset before reloading.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void CloseGame()
    {
        Application.Quit();
    }
    public void OpenCloseScreen(GlobalStringVar.screens screen,bool isOpen)
    {
        // Starts as HUD, so an unknown screen value logs a message and then toggles the HUD.
        GameObject screenObj = HUD;
        switch (screen)
        {
            case GlobalStringVar.screens.HUD:
                screenObj = HUD;
                break;
            case GlobalStringVar.screens.DeathScreen:
                screenObj = DeathScreen;
                break;
            default:
                Debug.Log("Не верно переданы данные в OpenCloseScreen");
                break;

        }
        if (isOpen)
        {
            screenObj.SetActive(true);
        }
        else
        {
            screenObj.SetActive(false);
        }
    }

    public void ContinueGame()
    {
        // Finds the player by object name; RestartPlayer restores position, clears velocity and
        // refills health.
        GameObject.Find("Player").GetComponent<PlayerMovement>().RestartPlayer();
        OpenCloseScreen(GlobalStringVar.screens.HUD, true);
        OpenCloseScreen(GlobalStringVar.screens.DeathScreen, false);
        Time.timeScale = 1;

    }
}
