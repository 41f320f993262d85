/*
 * Spawns the chosen unit's prefab at a position and records what was built. Power cells go into
 * both allBuildings and powerUnits, and academies into allBuildings only. Workers and fighters are
 * instantiated without being tracked. A static reference set in Awake lets other scripts reach the
 * one manager.
 */
using UnityEngine;
using System.Collections.Generic;

public enum selectedBuildUnit
{
    PowerCell,
    Academy,
    Worker,
    Fighter
}

public class unitManager : MonoBehaviour
{
    /// <summary>
    /// Shared instance; if a second manager wakes, it overwrites this.
    /// </summary>
    public static unitManager units;
    public List<GameObject> allBuildings = new List<GameObject>();
    public List<GameObject> powerUnits = new List<GameObject>();
    public List<GameObject> buildUnits = new List<GameObject>();
    public selectedBuildUnit selectedUnitBuild;
    public GameObject powercellPrefab;
    public GameObject academyPrefab;
    public GameObject workerPrefab;
    public GameObject fighterPrefab;

    void Awake()
    {
        // Set in Awake, so it is ready before any Start reads unitManager.units.
        units = this.gameObject.GetComponent<unitManager>();
    }

    public void createSelectedUnit(Vector3 position, selectedBuildUnit unit)
    {
        // A value outside the four cases spawns nothing.
        switch (unit)
        {
            case selectedBuildUnit.PowerCell:
                GameObject cell = Instantiate(powercellPrefab, position, Quaternion.identity);
                allBuildings.Add(cell);
                powerUnits.Add(cell);
                break;
            case selectedBuildUnit.Academy:
                allBuildings.Add(Instantiate(academyPrefab, position, Quaternion.identity));
                break;
            case selectedBuildUnit.Worker:
                Instantiate(workerPrefab, position, Quaternion.identity);
                break;
            case selectedBuildUnit.Fighter:
                Instantiate(fighterPrefab, position, Quaternion.identity);
                break;
        }
    }
}
