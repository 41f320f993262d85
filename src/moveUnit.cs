/*
 * Moves the unit straight toward targetLocation at movementSpeed, turning smoothly to face it, and
 * sets hasArrived once it is within arrivalDistance.
 */
using UnityEngine;

public class moveUnit : MonoBehaviour
{
    public Vector3 targetLocation;
    public float movementSpeed = 2.5f;
    public float rotationSmoothSpeed = 1.5f;
    public float arrivalDistance;
    /// <summary>
    /// Only set to true in this class; nothing here sets it back to false.
    /// </summary>
    public bool hasArrived = true;

    private Transform myTransform;
    private Quaternion targetRotation;

    void Start()
    {
        // A collider radius of 0.5 gives an arrival distance of 0.25.
        arrivalDistance = this.gameObject.GetComponent<CapsuleCollider>().radius / 2;
        myTransform = this.transform;
        // Starting at the current position means the unit does not move until a target is set.
        targetLocation = myTransform.position;
    }

    void Update()
    {
        Vector3 unitPosition = new Vector3(myTransform.position.x, 0, myTransform.position.z);
        Vector3 newTargetLocation = new Vector3(targetLocation.x, 0, targetLocation.z);

        if (Vector3.Distance(unitPosition, targetLocation) > arrivalDistance)
        {
            // The direction runs from the real position to a ground-level target, so any height is
            // also closed.
            myTransform.Translate((newTargetLocation - myTransform.position).normalized * (movementSpeed * Time.deltaTime), Space.World);

            targetRotation = Quaternion.LookRotation(new Vector3(targetLocation.x, 0, targetLocation.z) - new Vector3(myTransform.position.x, 0, myTransform.position.z));
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, targetRotation, rotationSmoothSpeed * Time.deltaTime);
        }
        else
        {
            hasArrived = true;
        }
    }
}
