/*
 * Shows the player's health as a filled UI image, setting fillAmount to currentHealth / maxHealth
 * each frame; 30 of 100 gives 0.3.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPControler : MonoBehaviour
{
    [SerializeField] private Health playerHP;
    private Image imageHP;
    private void Start()
    {
        imageHP = GetComponent<Image>();
    }

    private void Update()
    {
        imageHP.fillAmount = playerHP.currentHealth/playerHP.maxHealth;
    }
}
