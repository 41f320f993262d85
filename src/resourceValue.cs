/*
 * Describes a mineable deposit: its remaining money or ore and the amount a worker takes per
 * one-second tick. Each instance is added to a static list on Awake.
 */
using UnityEngine;

public class resourceValue : MonoBehaviour
{
    public bool gatherMoney;
    public bool gatherOre;
    public float gatherSpeedPerSecond = 5f;
    public float MoneyResourceAmount;
    public float OreResourceAmount;

    /// <summary>
    /// Shared by all instances; nothing here removes entries.
    /// </summary>
    public static System.Collections.Generic.List<GameObject> allResources = new System.Collections.Generic.List<GameObject>();
    void Awake()
    {
        allResources.Add(this.gameObject);
    }
}
