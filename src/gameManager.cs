/*
 * Holds the global money and ore stock, the current game mode and the cost of each unit type,
 * reached through the static game field set in Awake. Payment and refund both refresh the HUD.
 */
using UnityEngine;

public class gameManager : MonoBehaviour
{
    public gameMode currentGameMode;
    public static gameManager game;
    public unitCost powercellCosts;
    public unitCost academyCosts;
    public unitCost navalCosts;
    public unitCost workerCosts;
    public unitCost fighterCosts;
    public unitCost heavyCosts;
    public float moneyResource = 9999f;
    public float oreResource = 9999f;
    void Awake()
    {
        game = this.gameObject.GetComponent<gameManager>();
    }

    /// <summary>
    /// All or nothing: both costs are deducted only if both can be met.
    /// </summary>
    public bool payUnitCosts(unitCost cost)
    {
        // Equal stock is enough, so 100 money pays a cost of 100 and leaves 0.
        if (game.moneyResource < cost.moneyResourceCost)
            return false;
        else if (game.oreResource < cost.oreResourceCost)
            return false;
        else
        {
            game.moneyResource -= cost.moneyResourceCost;
            game.oreResource -= cost.oreResourceCost;
            UIManager.ui.UpdateResources();
            return true;
        }
    }

    public void returnUnitCost(unitCost cost)
    {
        game.moneyResource += cost.moneyResourceCost;
        game.oreResource += cost.oreResourceCost;
        UIManager.ui.UpdateResources();
    }
}
