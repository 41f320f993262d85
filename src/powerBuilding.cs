/*
 * Marks a building powered once its accumulated currentPower reaches powerRequired, hiding the
 * unpowered indicator at that point. While the building is selected, it keeps the panel's power
 * label current.
 */
using UnityEngine;

public class powerBuilding : MonoBehaviour
{
    public float powerRequired = 50f;
    public float currentPower;
    [HideInInspector]
    public bool isPowered;
    public GameObject powerObjectIndicator;
    void Update()
    {
        // The test is >=, so one power cell with the default 50 powers a building with the default
        // requirement of 50.
        if (currentPower >= powerRequired)
        {
            isPowered = true;
            if (powerObjectIndicator.activeSelf)
                powerObjectIndicator.SetActive(false);
        }
        else
        {
            isPowered = false;
            if (!powerObjectIndicator.activeSelf)
                powerObjectIndicator.SetActive(true);
        }
        if(selectionManager.currentSelectedUnit == this.gameObject)
        {
            UIManager.ui.updatePowerBuildingCost(currentPower, powerRequired);
        }
    }
}
