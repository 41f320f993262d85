/*
 * Plays a dissolve-in on its renderers over creationTime seconds, then asks unitManager to create
 * the real unit at its position and destroys itself. Instances marked as buildings sit in the
 * buildUnits list while in progress, so placement keeps clear of them.
 */
using UnityEngine;

public class unitDissolveCreate : MonoBehaviour
{
    public float creationTime = 5f;
    private float startTimer;
    private float currentTimer;
    public Renderer[] dissolveRenderers;
    public float capsuleRadius;
    public bool isBuilding;
    public selectedBuildUnit unit;
    void Start()
    {
        startTimer = Time.timeSinceLevelLoad;
        if (isBuilding)
        {
            unitManager.units.buildUnits.Add(this.gameObject);
        }
    }

    void Update()
    {
        // Progress from 0 to 1. With creationTime 5, two seconds in gives 0.4 and a slice of 0.6.
        currentTimer = Mathf.Clamp((Time.timeSinceLevelLoad - startTimer) / creationTime, 0, 1);
        foreach (Renderer rend in dissolveRenderers)
        {
            // Reading material gives each renderer its own instance, so the slice does not touch
            // the shared asset.
            rend.material.SetFloat("_SliceAmount", 1 - currentTimer);
        }

        if (currentTimer >= 1)
        {
            // Removes the first matching entry before the swap, so placement stops treating this
            // spot as in progress.
            for (int i = 0; i < unitManager.units.buildUnits.Count; i++)
            {
                GameObject currentUnit = unitManager.units.buildUnits[i];
                if (currentUnit == this.gameObject)
                {
                    unitManager.units.buildUnits.RemoveAt(i);
                    break;
                }
            }

            unitManager.units.createSelectedUnit(transform.position, unit);
            Destroy(this.gameObject);
        }
    }
}
