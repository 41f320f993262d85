/*
 * Powers nearby buildings other than power cells. For each one within powerRadius on the ground
 * plane, it adds powerResourceAdd to that building's powerBuilding.currentPower and spawns a
 * LightningLink between the two. On start it can register itself in the shared building and power
 * lists. It then defers its first full scan to the next frame, after the Start calls of objects
 * created this frame have run. After that, Update watches the shared building count: growth is
 * handled as one building appended at the end, and shrinkage as destroyed entries to prune. It
 * shows the radius indicator only while this object is selected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Powercell : MonoBehaviour
{
    public float powerRadius = 15f;
    public float powerResourceAdd = 50f;
    public GameObject powerLink;
    public GameObject radiusObject;
    public List<GameObject> connectedPowerBuildings = new List<GameObject>();

    private Transform myTransform;
    private int allBuildingsSize;
    public bool addToListFromStart;
    private bool startUpdate;
    void Start()
    {
        myTransform = this.transform;
        // Scales the indicator to the diameter, so a radius of 15 gives a local X and Y scale of
        // 30.
        radiusObject.transform.localScale = new Vector3(powerRadius * 2, powerRadius * 2, 1f);
        if (addToListFromStart)
        {
            unitManager.units.allBuildings.Add(this.gameObject);
            unitManager.units.powerUnits.Add(this.gameObject);
        }
        StartCoroutine(powerBuildings());
        UIManager.ui.UpdateResources();
    }

    IEnumerator powerBuildings()
    {
        // Yielding 0 resumes on the next frame.
        yield return 0;
        GetPoweredBuildingsNearby();
        startUpdate = true;
    }

    void Update()
    {
        // Until the first scan has run, neither the indicator nor the count tracking is updated.
        if (!startUpdate)
            return;
        if (selectionManager.currentSelectedUnit == this.gameObject)
        {
            if (!radiusObject.activeSelf)
                radiusObject.SetActive(true);
        }
        else
        {
            if (radiusObject.activeSelf)
                radiusObject.SetActive(false);
        }

        // Only the count is compared against the last seen value, so one growth step is read as a
        // single new building.
        if (allBuildingsSize != unitManager.units.allBuildings.Count)
        {
            if (allBuildingsSize < unitManager.units.allBuildings.Count)
            {
                UpdatePoweredBuildings(true);
            }
            else
            {
                UpdatePoweredBuildings(false);
            }
            allBuildingsSize = unitManager.units.allBuildings.Count;

        }
    }

    /// <summary>
    /// Clears the connection list and rescans every building, then stores the count as the baseline
    /// for Update.
    /// </summary>
    void GetPoweredBuildingsNearby()
    {
        connectedPowerBuildings.Clear();
        foreach (GameObject currentUnit in unitManager.units.allBuildings)
        {
            // Buildings tagged Powercell are never powered.
            if (currentUnit.tag == "Powercell")
                continue;
            Vector3 unitPosition = new Vector3(myTransform.position.x, 0, myTransform.position.z);
            Vector3 selectedPosition = new Vector3(currentUnit.transform.position.x, 0, currentUnit.transform.position.z);
            // The distance ignores height and the test is strict, so a building exactly 15 units
            // away is not powered.
            if (Vector3.Distance(unitPosition, selectedPosition) < powerRadius)
            {
                //create power link
                GameObject linkObj = Instantiate(powerLink);
                LightningLink linkScript = linkObj.GetComponent<LightningLink>();
                linkScript.linkedBuilding = currentUnit;
                linkScript.powerNode = this.gameObject;
                powerBuilding pwrComponent = currentUnit.GetComponent<powerBuilding>();
                pwrComponent.currentPower += powerResourceAdd;

                connectedPowerBuildings.Add(currentUnit);
            }
        }
        allBuildingsSize = unitManager.units.allBuildings.Count;
    }

    void UpdatePoweredBuildings(bool wasAdded)
    {
        if (wasAdded)
        {
            // Assumes the newest building is the last list element.
            GameObject currentUnit = unitManager.units.allBuildings[unitManager.units.allBuildings.Count - 1];
            if (currentUnit.tag == "Powercell")
                return;
            Vector3 unitPosition = new Vector3(myTransform.position.x, 0, myTransform.position.z);
            Vector3 selectedPosition = new Vector3(currentUnit.transform.position.x, 0, currentUnit.transform.position.z);
            if (Vector3.Distance(unitPosition, selectedPosition) < powerRadius)
            {
                //create power link
                GameObject linkObj = Instantiate(powerLink);
                LightningLink linkScript = linkObj.GetComponent<LightningLink>();
                linkScript.linkedBuilding = currentUnit;
                linkScript.powerNode = this.gameObject;
                powerBuilding pwrComponent = currentUnit.GetComponent<powerBuilding>();
                pwrComponent.currentPower += powerResourceAdd;

                connectedPowerBuildings.Add(currentUnit);
            }
        }
        else
        {
            for (int i = 0; i < connectedPowerBuildings.Count; i++ )
            {
                GameObject currentUnit = connectedPowerBuildings[i];
                // Destroyed objects compare equal to null through Unity's overloaded ==. Stepping
                // i back rechecks the element that shifted into slot i.
                if (currentUnit == null)
                {
                    connectedPowerBuildings.RemoveAt(i);
                    i--;
                }
            }
        }
    }
}
