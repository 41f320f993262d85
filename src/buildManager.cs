/*
 * Runs building placement while the game is in Building mode. It pays for and spawns the chosen
 * building's outline, keeps it under the cursor on the collision mask, and tints the shared
 * outline material green or red by clearance from existing and in-progress buildings. A left click
 * on an allowed spot spawns the outline's currentBuildOutline prefab and returns to Planning.
 * Escape or a right click destroys the outline, refunds its cost and restores the selection panel.
 * If payment fails, no outline exists, so payment is retried each frame and clicks place nothing.
 */
using UnityEngine;

public class buildManager : MonoBehaviour
{
    public LayerMask maskCollision;
    private RaycastHit hit;
    private Ray ray;
    private GameObject unitToPlace;
    public GameObject powercellOutline;
    public GameObject academyOutline;
    public GameObject navalOutline;
    public Material outlineMat;
    public static float currentBuildingSize = 1.75f;
    private bool allowedPlacement = true;
    public static bool cancelBuildingMode;
    void Update()
    {
        if (gameManager.game.currentGameMode == gameMode.Building)
        {
            // Reset every frame, so the red tint lasts only while the cursor overlaps something.
            allowedPlacement = true;
            outlineMat.color = new Color(0, 1, 0, 0.25f);
            if (!unitToPlace)
            {
                createUnitOutline();
            }

            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100f, maskCollision))
            {
                if (unitToPlace)
                    unitToPlace.transform.position = new Vector3(hit.point.x, 0, hit.point.z);
                foreach (GameObject allBuilding in unitManager.units.allBuildings)
                {
                    // Blocks placement closer than currentBuildingSize plus twice the building's
                    // capsule radius. A power cell (1.75) next to a building with radius 2 needs
                    // more than 5.75 units.
                    if (Vector3.Distance(new Vector3(hit.point.x, 0, hit.point.z), new Vector3(allBuilding.transform.position.x, 0, allBuilding.transform.position.z)) < currentBuildingSize + (allBuilding.GetComponent<CapsuleCollider>().radius*2))
                    {
                        allowedPlacement = false;
                        outlineMat.color = new Color(1, 0, 0, 0.25f);
                    }
                }
                foreach (GameObject buildUnit in unitManager.units.buildUnits)
                {
                    // Buildings still dissolving in are measured by the capsuleRadius stored on
                    // their unitDissolveCreate.
                    if (Vector3.Distance(new Vector3(hit.point.x, 0, hit.point.z), new Vector3(buildUnit.transform.position.x, 0, buildUnit.transform.position.z)) < currentBuildingSize + (buildUnit.GetComponent<unitDissolveCreate>().capsuleRadius*2))
                    {
                        allowedPlacement = false;
                        outlineMat.color = new Color(1, 0, 0, 0.25f);
                    }
                }
            }

            if (Input.GetMouseButtonDown(0) && allowedPlacement && unitToPlace)
            {
                outlinePlacement chosenUnit = unitToPlace.GetComponent<outlinePlacement>();
                // The building spawns at the full hit point, height included, unlike the outline,
                // which is held at y 0.
                Instantiate(chosenUnit.currentBuildOutline, hit.point, Quaternion.identity);
                if (unitToPlace)
                    Destroy(unitToPlace);
                gameManager.game.currentGameMode = gameMode.Planning;
            }
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(1))
            {
                // Destroy is deferred to the end of the frame, so returnUnitOutline can still read
                // the outline and refund it.
                if (unitToPlace)
                    Destroy(unitToPlace);

                //return the resources used..
                returnUnitOutline();
                cancelBuildingMode = true;
                gameManager.game.currentGameMode = gameMode.Planning;
                UIManager.getSelectedUItype();
            }
        }
    }
    /// <summary>
    /// Refunds only when an outline exists, which means its cost was paid.
    /// </summary>
    void returnUnitOutline()
    {
        if (!unitToPlace)
            return;
        switch (unitToPlace.GetComponent<outlinePlacement>().outlineUnit)
        {
            case selectedBuildUnit.PowerCell:
                gameManager.game.returnUnitCost(gameManager.game.powercellCosts);
                break;
            case selectedBuildUnit.Academy:
                gameManager.game.returnUnitCost(gameManager.game.academyCosts);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Pays first and instantiates the outline only on success. Build types other than the two
    /// handled here spawn nothing.
    /// </summary>
    void createUnitOutline()
    {
        switch (unitManager.units.selectedUnitBuild)
        {
            case selectedBuildUnit.PowerCell:
                if (!gameManager.game.payUnitCosts(gameManager.game.powercellCosts))
                    break;
                unitToPlace = Instantiate(powercellOutline);
                break;
            case selectedBuildUnit.Academy:
                if (!gameManager.game.payUnitCosts(gameManager.game.academyCosts))
                    break;
                unitToPlace = Instantiate(academyOutline);
                break;
            default:
                break;
        }
    }
}
