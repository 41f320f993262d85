/*
 * Drives the HUD. It publishes itself and its panels through static fields, shows the panel
 * matching the selected object's tag, writes the resource and cost labels, and handles the four
 * creation buttons. The worker and fighter buttons pay at once and spawn a dissolve-in outline
 * around the selected building, at the next slot of a fixed ring. The academy and power cell
 * buttons only switch to Building mode and leave payment to buildManager. Hovering a creation
 * button toggles the cost panel. The static panel fields are assigned in Start, so the static
 * methods need Start to have run.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager ui;
    public static GameObject mainUI;

    public GameObject UIworker;
    public static GameObject workerUI;

    public GameObject UIhometown;
    public static GameObject hometownUI;

    public GameObject UIacademy;
    public static GameObject academyUI;

    public GameObject UIpowercell;
    public static GameObject powercellUI;

    public GameObject UIfighter;
    public static GameObject fighterUI;

    public GameObject UIresource;
    public static GameObject resourceUI;

    public GameObject UIunitcost;
    public static GameObject unitcostUI;

    public GameObject UIpowercost;
    public static GameObject powercostUI;

    public GameObject createWorkerBttn;
    public GameObject createFighterBttn;
    public GameObject createAcademyBttn;
    public GameObject createPowerBttn;

    public UILabel resourceValueMoney;
    public UILabel resourceValueIron;
    public UILabel resourceMiningValue;
    public UILabel resourceUnitCost;
    public UILabel powerBuildingCost;

    private int hometownSlot;
    private int academySlot;

    void Awake()
    {
        // Set in Awake so that other scripts calling UIManager.ui from their own Start find it
        // assigned.
        ui = this.gameObject.GetComponent<UIManager>();
    }

    void Start()
    {
        // Static copies let the static methods below reach the scene panels.
        mainUI = this.gameObject;
        workerUI = UIworker;
        fighterUI = UIfighter;
        hometownUI = UIhometown;
        academyUI = UIacademy;
        powercellUI = UIpowercell;
        resourceUI = UIresource;
        unitcostUI = UIunitcost;
        powercostUI = UIpowercost;
        UIEventListener.Get(createWorkerBttn).onClick += setCreateWorker;
        UIEventListener.Get(createFighterBttn).onClick += setCreateFighter;
        UIEventListener.Get(createAcademyBttn).onClick += setCreateAcademy;
        UIEventListener.Get(createPowerBttn).onClick += setCreatePower;
        // All four buttons share one hover handler, which reads the UIButtonUnit on whichever
        // button is hovered.
        UIEventListener.Get(createWorkerBttn).onHover += getUnitCost;
        UIEventListener.Get(createFighterBttn).onHover += getUnitCost;
        UIEventListener.Get(createAcademyBttn).onHover += getUnitCost;
        UIEventListener.Get(createPowerBttn).onHover += getUnitCost;

    }

    /// <summary>
    /// Hides every panel and then shows the one for the selected object's tag. An unmatched tag
    /// leaves all panels hidden. The method expects a current selection.
    /// </summary>
    public static void getSelectedUItype()
    {
        resetAllUI();
        switch (selectionManager.currentSelectedUnit.tag)
        {
            case "Hometown":
                hometownUI.SetActive(true);
                break;
            case "Academy":
                // An unpowered academy leaves all panels hidden.
                if (selectionManager.currentSelectedUnit.GetComponent<powerBuilding>().isPowered == false)
                    return;
                academyUI.SetActive(true);
                break;
            case "Powercell":
                powercellUI.SetActive(true);
                break;
            case "Worker":
                workerUI.SetActive(true);
                break;
            case "Fighter":
                fighterUI.SetActive(true);
                break;
            case "Resource":
                resourceUI.SetActive(true);
                break;
            default:
                resetAllUI();
                break;
        }
    }

    /// <summary>
    /// Rotates the vector (radius, radius) by angle plus 45 degrees, giving length radius times
    /// root 2. With angle 0 and radius 3.5, rotation is 45 degrees, x = 0 and z ≈ 4.95.
    /// </summary>
    Vector3 newAngleVector(float angle, float radius)
    {
        float rotation = (angle + 45) * Mathf.Deg2Rad;
        return new Vector3(Mathf.Cos(rotation) * radius - Mathf.Sin(rotation) * radius, 0, Mathf.Sin(rotation) * radius + Mathf.Cos(rotation) * radius);
    }

    public static void resetAllUI()
    {
        hometownUI.SetActive(false);
        academyUI.SetActive(false);
        powercellUI.SetActive(false);
        workerUI.SetActive(false);
        fighterUI.SetActive(false);
        resourceUI.SetActive(false);
    }

    void setCreateWorker(GameObject go)
    {
        // On a failed payment nothing spawns and the slot does not advance.
        if (!gameManager.game.payUnitCosts(gameManager.game.workerCosts))
            return;
        // Spawns at the selected building's ground position plus the offset for this slot. The
        // eight slots are 45 degrees apart, about 4.95 units out.
        Instantiate(gameManager.game.workerCosts.unitOutlineDissolve, new Vector3(selectionManager.currentSelectedUnit.transform.position.x, 0, selectionManager.currentSelectedUnit.transform.position.z) + newAngleVector(45f * hometownSlot, 3.5f), Quaternion.identity);
        // Cycles through 0 to 7; Repeat wraps 8 back to 0.
        hometownSlot = (int)Mathf.Repeat(hometownSlot + 1, 8);
        unitcostUI.SetActive(false);
    }
    void setCreateFighter(GameObject go)
    {
        if (!gameManager.game.payUnitCosts(gameManager.game.fighterCosts))
            return;
        // The six fighter slots are 60 degrees apart, about 7.07 units out.
        Instantiate(gameManager.game.fighterCosts.unitOutlineDissolve, new Vector3(selectionManager.currentSelectedUnit.transform.position.x, 0, selectionManager.currentSelectedUnit.transform.position.z) + newAngleVector(60f * academySlot, 5f), Quaternion.identity);
        academySlot = (int)Mathf.Repeat(academySlot + 1, 6);
        unitcostUI.SetActive(false);
    }
    void setCreatePower(GameObject go)
    {
        // No payment happens here; buildManager pays when it creates the outline on its next
        // Update.
        unitManager.units.selectedUnitBuild = selectedBuildUnit.PowerCell;
        gameManager.game.currentGameMode = gameMode.Building;
        // This becomes the clearance radius that buildManager uses for the placement test.
        buildManager.currentBuildingSize = 1.75f;
        resetAllUI();
        unitcostUI.SetActive(false);
    }
    void setCreateAcademy(GameObject go)
    {
        unitManager.units.selectedUnitBuild = selectedBuildUnit.Academy;
        gameManager.game.currentGameMode = gameMode.Building;
        buildManager.currentBuildingSize = 4f;
        resetAllUI();
        unitcostUI.SetActive(false);
    }

    public void UpdateResources()
    {
        resourceValueMoney.text = gameManager.game.moneyResource.ToString();
        resourceValueIron.text = gameManager.game.oreResource.ToString();
    }

    /// <summary>
    /// If both gather flags are set, the ore text overwrites the money text.
    /// </summary>
    public void setResourceUI()
    {
        resourceValue rvScript = selectionManager.currentSelectedUnit.GetComponent<resourceValue>();
        if (rvScript.gatherMoney == true)
        {
            resourceMiningValue.text = "Money: " + rvScript.MoneyResourceAmount.ToString();
        }
        if (rvScript.gatherOre == true)
        {
            resourceMiningValue.text = "Iron: " + rvScript.OreResourceAmount.ToString();
        }
    }

    public void updatePowerBuildingCost(float current, float required)
    {
        // The test matches powerBuilding's isPowered rule, so the label turns green exactly when
        // the building counts as powered.
        if (current >= required)
        {
            powerBuildingCost.text = "Power: " + greenStr + current.ToString() + "/" + required.ToString() + closeStr;
        }
        else
        {
            powerBuildingCost.text = "Power: " + redStr + current.ToString() + "/" + required.ToString() + closeStr;
        }
    }

    /// <summary>
    /// Bracketed color tags; [-] closes the most recent color.
    /// </summary>
    string redStr = "[FF0000]";
    string greenStr = "[00FF00]";
    string closeStr = "[-]";
    /// <summary>
    /// Shows the cost panel only while hovered and builds "Gold:" followed by the money cost, " -
    /// ", then the ore cost. Each nonzero cost is red when it exceeds the current stock and green
    /// otherwise. For example, a money cost of 100 with 80 in stock gives "[FF0000]100[-]".
    /// </summary>
    void getUnitCost(GameObject go, bool isOver)
    {
        unitcostUI.SetActive(isOver);
        if (isOver)
        {
            UIButtonUnit button = go.GetComponent<UIButtonUnit>();
            resourceUnitCost.text = "Gold:";
            float moneyCost = button.linkedCost.moneyResourceCost;
            if (moneyCost != 0)
            {
                if (moneyCost > gameManager.game.moneyResource)
                {
                    resourceUnitCost.text += redStr + moneyCost.ToString() + closeStr;
                }
                else
                {
                    resourceUnitCost.text += greenStr + moneyCost.ToString() + closeStr;
                }
            }
            else
            {
                // A zero cost is written without color.
                resourceUnitCost.text += moneyCost.ToString();
            }
            resourceUnitCost.text += " - ";
            float oreCost = button.linkedCost.oreResourceCost;
            if (oreCost != 0)
            {
                if (oreCost > gameManager.game.oreResource)
                {
                    resourceUnitCost.text += redStr + oreCost.ToString() + closeStr;
                }
                else
                {
                    resourceUnitCost.text += greenStr + oreCost.ToString() + closeStr;
                }
            }
            else
            {
                resourceUnitCost.text += oreCost.ToString();
            }
        }
    }
}
