/*
 * Turns mouse clicks in Planning mode into selections and orders. A left click selects whatever
 * the ray hits, refreshes the panels, and opens the resource panel for resources. A right click
 * sends the selected unit, if it has a moveUnit, to the hit point, and a worker is also set to
 * mine when a resource was hit. The selection sits in a static field that other scripts read.
 */
using UnityEngine;

public class selectionManager : MonoBehaviour
{
    public static GameObject currentSelectedUnit;
    private RaycastHit hit;

    void Update()
    {
        if (gameManager.game.currentGameMode != gameMode.Planning)
            return;
        if (buildManager.cancelBuildingMode)
        {
            //the click that ended the placing is no order
            buildManager.cancelBuildingMode = false;
            return;
        }
        if (!Input.GetMouseButtonDown(0) && !Input.GetMouseButtonDown(1))
            return;
        // Clicks that hit nothing within 1000 units neither change the selection nor give an
        // order.
        if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000f))
            return;

        if (Input.GetMouseButtonDown(0))
        {
            currentSelectedUnit = hit.collider.gameObject;
            UIManager.getSelectedUItype();
            if (currentSelectedUnit.tag == "Resource")
                UIManager.ui.setResourceUI();
        }
        if (Input.GetMouseButtonDown(1) && currentSelectedUnit)
        {
            moveUnit moveScript = currentSelectedUnit.GetComponent<moveUnit>();
            if (!moveScript)
                return;
            // Height is flattened to 0, so units head for the ground plane whatever the hit's
            // height.
            moveScript.targetLocation = new Vector3(hit.point.x, 0, hit.point.z);
            moveScript.hasArrived = false;
            Worker workerScript = currentSelectedUnit.GetComponent<Worker>();
            if (workerScript)
            {
                // Right-clicking anything else clears the worker's mining target.
                bool isResource = hit.collider.gameObject.tag == "Resource";
                workerScript.mineResource = isResource ? hit.collider.gameObject : null;
                workerScript.valueScript = isResource ? hit.collider.GetComponent<resourceValue>() : null;
            }
        }
    }
}
