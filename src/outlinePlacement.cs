/*
 * Labels a placement outline with its building type and the prefab spawned when it is placed.
 */
using UnityEngine;

public class outlinePlacement : MonoBehaviour
{
    public selectedBuildUnit outlineUnit;
    public GameObject currentBuildOutline;
}
