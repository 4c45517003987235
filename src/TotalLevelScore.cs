/*
 * Tracks how many crystals a level holds and how many remain. At Start it sums GetPlusCrystals
 * over the Crystal- and Chest-tagged transforms under allCrystalGO. CrystalСontroller calls
 * MinusCrystal as each one is collected, and the remainder is clamped at zero.
 */
using UnityEngine;

public class TotalLevelScore : MonoBehaviour
{
    [SerializeField] GameObject allCrystalGO;
    Transform[] allCrystalList;
    int totalNumberCrystals;
    int curentTotalLevelScore;

    private void Start()
    {
        // Returns allCrystalGO's own transform as well as its active descendants; the tag check
        // filters out everything else.
        allCrystalList = allCrystalGO.GetComponentsInChildren<Transform>();

        for (int i = 0; i < allCrystalList.Length; i++)
        {
            if (allCrystalList[i].CompareTag("Crystal")|| allCrystalList[i].CompareTag("Chest"))
            {
                // Two crystals worth 1 and one chest worth 5 give a total of 7.
                totalNumberCrystals += allCrystalList[i].gameObject.GetComponent<CrystalСontroller>().GetPlusCrystals();
            }
        }
        curentTotalLevelScore=totalNumberCrystals;
    }

    public void MinusCrystal(int crystals)
    {
        curentTotalLevelScore -= crystals;
        if (curentTotalLevelScore<0)
        {
            curentTotalLevelScore = 0;
        }
    }
    public int GetNumberCrystals()
    {
        return totalNumberCrystals;
    }
    public int GetCurentNumberCrystals()
    {
        return curentTotalLevelScore;
    }
}
