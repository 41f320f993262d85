/*
 * Adds its GameObject to the shared building list when it starts.
 */
using UnityEngine;

public class Hometown : MonoBehaviour
{
    void Start()
    {
        unitManager.units.allBuildings.Add(this.gameObject);
    }

    void Update()
    {
    }
}
