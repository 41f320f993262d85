/*
 * Holds the cost that the hover handler displays for this button.
 */
using UnityEngine;

public class UIButtonUnit : MonoBehaviour
{
    public unitCost linkedCost;
}
