/*
 * Mines the assigned deposit once per second while the unit's moveUnit reports arrival. Each tick
 * moves up to gatherSpeedPerSecond from the deposit into the global stock, then refreshes the HUD.
 */
using UnityEngine;

public class Worker : MonoBehaviour
{
    private moveUnit moveScript;
    private bool checkOnce;
    public GameObject mineResource;
    public resourceValue valueScript;
    private float lastTime;
    void Start()
    {
        moveScript = this.gameObject.GetComponent<moveUnit>();
    }

    void Update()
    {
        // On the frame of arrival, the first tick is scheduled one second later. checkOnce stops
        // this from being pushed back on every frame.
        if (moveScript.hasArrived && !checkOnce)
        {
            checkOnce = true;
            lastTime = Time.timeSinceLevelLoad + 1f; //change time here
        }
        // Leaving the target re-arms the one-second delay for the next arrival.
        if (!moveScript.hasArrived)
        {
            checkOnce = false;
        }
        // Mining needs mineResource, and the valueScript it reads, to be assigned by other code.
        if (mineResource && moveScript.hasArrived)
        {
            if (lastTime <= Time.timeSinceLevelLoad)
            {
                doMining();
            }
        }
    }

    void doMining()
    {
        // Reschedules first, so even an empty deposit waits another second before it is rechecked.
        lastTime = Time.timeSinceLevelLoad + 1f; //change time here
        if (valueScript.gatherMoney == true)
        {
            // An exhausted money deposit returns here, which also skips the ore step and the HUD
            // refresh.
            if (valueScript.MoneyResourceAmount <= 0)
                return; 
            // The last partial amount is clamped: with 3 left and a speed of 5, it adds 3 and sets
            // the deposit to 0.
            if (valueScript.MoneyResourceAmount < valueScript.gatherSpeedPerSecond)
            {
                gameManager.game.moneyResource += valueScript.MoneyResourceAmount;
                valueScript.MoneyResourceAmount = 0;
            }
            else
            {
                gameManager.game.moneyResource += valueScript.gatherSpeedPerSecond;
                valueScript.MoneyResourceAmount -= valueScript.gatherSpeedPerSecond;
            }
        }
        if (valueScript.gatherOre == true)
        {
            if (valueScript.OreResourceAmount <= 0)
                return;
            if (valueScript.OreResourceAmount < valueScript.gatherSpeedPerSecond)
            {
                gameManager.game.oreResource += valueScript.OreResourceAmount;
                valueScript.OreResourceAmount = 0;
            }
            else
            {
                gameManager.game.oreResource += valueScript.gatherSpeedPerSecond;
                valueScript.OreResourceAmount -= valueScript.gatherSpeedPerSecond;
            }
        }
        UIManager.ui.UpdateResources();

        // When the mined deposit is selected, its label is refreshed with the same text
        // setResourceUI writes.
        if (mineResource == selectionManager.currentSelectedUnit)
        {
            resourceValue rvScript = selectionManager.currentSelectedUnit.GetComponent<resourceValue>();
            if (rvScript.gatherMoney == true)
            {
                UIManager.ui.resourceMiningValue.text = "Money: " + rvScript.MoneyResourceAmount.ToString();
            }
            if (rvScript.gatherOre == true)
            {
                UIManager.ui.resourceMiningValue.text = "Iron: " + rvScript.OreResourceAmount.ToString();
            }
        }
    }
}
