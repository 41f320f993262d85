/*
 * Each frame, this keeps the link object at the power node and aimed at the linked building, and
 * destroys the link once either end is gone.
 */
using UnityEngine;

public class LightningLink : MonoBehaviour
{
    public GameObject linkedBuilding;
    public GameObject powerNode;

    void Update()
    {
        if (linkedBuilding == null || powerNode == null)
        {
            Destroy(this.gameObject);
            return;
        }
        transform.position = powerNode.transform.position;
        transform.rotation = Quaternion.LookRotation(linkedBuilding.transform.position - powerNode.transform.position);
    }
}
