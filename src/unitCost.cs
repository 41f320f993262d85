/*
 * Per-unit money and ore costs plus a GameObject, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class unitCost
{
    public float moneyResourceCost;
    public float oreResourceCost;
    public GameObject unitOutlineDissolve;
}
