/*
 * Collects a crystal or chest once, on the first player contact. It subtracts its value from
 * TotalLevelScore's remaining count and adds the value to the number shown in the UI text. Values
 * above 1 then play an Open animation; otherwise the object destroys itself.
 */
using TMPro;
using UnityEngine;

public class CrystalСontroller : MonoBehaviour
{
    [SerializeField] GameObject CrystalUI;
    [SerializeField] int PlusCrystals =1;
    [SerializeField] TotalLevelScore totalLevelScore;
    private bool isCanOpen = true;
    TextMeshProUGUI CrystalCountText;


    private void Start()
    {
        CrystalCountText = CrystalUI.GetComponent<TextMeshProUGUI>() ;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") && isCanOpen)
        {
            isCanOpen = false;
            totalLevelScore.MinusCrystal(PlusCrystals);

            // The UI text is the running total and must parse as an integer, e.g. it starts at
            // "0"; int.Parse throws otherwise.
            int sumCrystal = int.Parse( CrystalCountText.text);
            sumCrystal += PlusCrystals;
            CrystalCountText.text=sumCrystal.ToString();
            // Values above 1 take the animation path and are not destroyed here.
            if (PlusCrystals>1)
            {
                GetComponent<Animator>().SetTrigger("Open");

            }
            else
            {
                DestroyGO();
            }

        }
    }
     public int GetPlusCrystals()
    {
        return PlusCrystals;
    }
    public void DestroyGO()
    {
        Destroy(gameObject);
    }
}
