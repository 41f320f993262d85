/*
 * These xUnit tests drive the whole game through Scene's text commands: mouse moves, clicks,
 * button presses, hovers, keys, axes and waits. Each test then checks the managers' static state,
 * the UI labels and which panels are open. xUnit builds a new instance per test, so each test gets
 * a freshly built scene plus a tenth of a second of frames. Do fails the test if any command
 * replies with text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Expected outline colour while placement is refused: full red at a quarter alpha.
    /// </summary>
    static readonly Color red = new Color(1, 0, 0, 0.25f);

    // The start's scene after its first frames: the Hometown at the origin, a worker at (3, -3), iron (22) at (-10, -6).
    public GameTests()
    {
        Scene.Build();
        Do("wait 0.1");
    }

    static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Assert.Equal("", Scene.Command(command));
    }

    /// <summary>
    /// Only objects active in the hierarchy count, so inactive ones with the tag are ignored.
    /// </summary>
    static GameObject[] Tagged(string tag) => Engine.objects.Where(go => go.activeInHierarchy && go.tag == tag).ToArray();

    /// <summary>
    /// Names of the panels whose own object is active.
    /// </summary>
    static string[] OpenPanels() => Scene.panels.Where(p => p.Value.activeSelf).Select(p => p.Key).ToArray();

    // The worker's panel offers the buildings.
    static void Place(string button, float x, float z) => Do("mouse 3 -3", "click left", "press " + button, $"mouse {x} {z}", "click left", "wait 5.1");

    [Fact]
    public void CloudSystemTypesAttachAsItsComponents()
    {
        var cloud = new GameObject("Cloud");
        var types = typeof(CS_Cloud).Assembly.GetTypes().Where(t => t.Name.StartsWith("CS_") && typeof(MonoBehaviour).IsAssignableFrom(t)).ToArray();
        // Cloud plus the 16 renderer bases in the stub namespace make 17 MonoBehaviour types with
        // the CS_ prefix.
        Assert.Equal(17, types.Length);
        foreach (var type in types)
        {
            // AddComponent<T> is generic, so reflection builds it per type, and GetComponent must
            // then return that same instance.
            var component = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(cloud, null);
            Assert.Equal("Edelweiss.CloudSystem", type.BaseType.Namespace);
            Assert.Same(component, typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(cloud, null));
        }
    }

    [Fact]
    public void StartShowsResourcesAndPowersTheHometown()
    {
        Assert.Equal("150", UIManager.ui.resourceValueMoney.text);
        Assert.Equal("60", UIManager.ui.resourceValueIron.text);
        // Sorted, so the check does not depend on the order of registration.
        Assert.Equal(new[] { "Hometown", "Powercell" }, unitManager.units.allBuildings.Select(b => b.tag).OrderBy(t => t));
        Assert.True(Tagged("Hometown")[0].GetComponent<powerBuilding>().isPowered);
    }

    [Fact]
    public void ClickingSelectsAndOpensThatPanelOnly()
    {
        Do("mouse 0 0", "click left");
        Assert.Equal(new[] { "hometown" }, OpenPanels());
        Do("mouse -10 -6", "click left");
        Assert.Equal(new[] { "resource" }, OpenPanels());
        Assert.Equal("Iron: 22", UIManager.ui.resourceMiningValue.text);
        Do("mouse 20 20", "click left");
        Assert.Empty(OpenPanels());
    }

    [Fact]
    public void HoveringShowsTheCostInItsColour()
    {
        Do("mouse 0 0", "click left", "hover worker true");
        Assert.True(Scene.panels["unitcost"].activeSelf);
        Assert.Equal("Gold:[00FF00]40[-] - 0", UIManager.ui.resourceUnitCost.text);
        // One gold below the worker's 40 cost turns the number red ([FF0000]).
        gameManager.game.moneyResource = 39;
        Do("hover worker true");
        Assert.Equal("Gold:[FF0000]40[-] - 0", UIManager.ui.resourceUnitCost.text);
        Do("hover worker false");
        Assert.False(Scene.panels["unitcost"].activeSelf);
    }

    [Fact]
    public void HometownTrainsAWorkerWhenPaid()
    {
        Do("mouse 0 0", "click left", "press worker", "wait 4.9");
        // 150 - 40 = 110 is already paid at 4.9 s, yet only the starting worker exists; 0.2 s
        // later the new one stands at (0, 0, 4.95).
        Assert.Equal(110, gameManager.game.moneyResource);
        Assert.Single(Tagged("Worker"));
        Do("wait 0.2");
        Assert.Contains(Tagged("Worker"), w => Vector3.Distance(w.transform.position, new Vector3(0, 0, 4.95f)) < 0.01f);

        // With 39 gold the press is refused: no charge and no new worker, even after 5.1 s.
        gameManager.game.moneyResource = 39;
        Do("press worker", "wait 5.1");
        Assert.Equal(39, gameManager.game.moneyResource);
        Assert.Equal(2, Tagged("Worker").Length);
    }

    [Fact]
    public void PlacingAPowerCellPaysBuildsAndRegistersIt()
    {
        Do("mouse 3 -3", "click left", "press power");
        Assert.Equal(gameMode.Building, gameManager.game.currentGameMode);
        // The cell is paid when its button is pressed: 150 - 20 = 130.
        Assert.Equal(130, gameManager.game.moneyResource);
        Do("mouse -4 -12", "click left", "wait 5.1");
        Assert.Equal(gameMode.Planning, gameManager.game.currentGameMode);
        var cell = Tagged("Powercell").Single(c => c.transform.position.z < -11);
        Assert.Contains(cell, unitManager.units.allBuildings);
        Assert.Contains(cell, unitManager.units.powerUnits);

        Do("mouse 3 -3", "click left", "press power", "key Escape");
        Assert.Equal(gameMode.Planning, gameManager.game.currentGameMode);
        // Pressing and then cancelling costs nothing, so money stays at 130 and ore at 50, the
        // first cell's charge.
        Assert.Equal(130, gameManager.game.moneyResource);
        Assert.Equal(50, gameManager.game.oreResource);

        // Unpaid: no outline to place or refund; the engine prints what a behaviour throws.
        var stdout = System.Console.Out;
        var log = new System.IO.StringWriter();
        System.Console.SetOut(log);
        // With no money the cell is unaffordable, so the click at (-4, 12) must place nothing and
        // leave money at 0.
        gameManager.game.moneyResource = 0;
        Do("mouse 3 -3", "click left", "press power", "mouse -4 12", "click left", "key Escape");
        System.Console.SetOut(stdout);
        Assert.Equal("", log.ToString());
        Assert.Equal(gameMode.Planning, gameManager.game.currentGameMode);
        Assert.Equal(0, gameManager.game.moneyResource);
    }

    [Fact]
    public void PlacementIsRefusedOverABuildingStandingOrUnderConstruction()
    {
        // The shared outline material, whose colour shows whether the spot is allowed.
        var outline = Engine.objects.Single(go => go.name == "Managers").GetComponent<buildManager>().outlineMat;
        // (2, 2) is next to the Hometown at the origin, so the outline turns red, the mode stays
        // Building and nothing starts construction.
        Do("mouse 3 -3", "click left", "press academy", "mouse 2 2", "click left", "wait 0.1");
        Assert.Equal(red, outline.color);
        Assert.Equal(gameMode.Building, gameManager.game.currentGameMode);
        Assert.Empty(unitManager.units.buildUnits);

        Do("mouse 6 12", "click left", "wait 0.1");
        Assert.Single(unitManager.units.buildUnits);
        // A power cell over the unfinished academy at (6, 12) is refused the same way.
        Do("mouse 3 -3", "click left", "press power", "mouse 6 12", "click left", "wait 0.1");
        Assert.Equal(red, outline.color);
        Assert.Equal(gameMode.Building, gameManager.game.currentGameMode);
        Assert.Single(unitManager.units.buildUnits);
    }

    [Fact]
    public void AcademyIsPoweredOnlyWithinACellsRadius()
    {
        // Place selects the worker, picks the building, clicks the spot and waits 5.1 s for it to
        // finish.
        Place("academy", 6, 12);
        Do("mouse 6 12", "click left");
        Assert.True(selectionManager.currentSelectedUnit.GetComponent<powerBuilding>().isPowered);
        Assert.Equal(new[] { "academy" }, OpenPanels());

        // (40, 0) is beyond every cell's radius: unpowered, no panel opens, and the power label
        // shows 0 of 50 in red.
        Place("academy", 40, 0);
        Do("mouse 40 0", "click left");
        Assert.False(selectionManager.currentSelectedUnit.GetComponent<powerBuilding>().isPowered);
        Assert.Empty(OpenPanels());
        Assert.Equal("Power: [FF0000]0/50[-]", UIManager.ui.powerBuildingCost.text);
    }

    [Fact]
    public void RightClickWalksTheSelectedWorkerThere()
    {
        // From (3, -3) to (8, -8) is about 7.07, roughly 2.8 s at 2.5 a second, so 4 s is enough.
        Do("mouse 3 -3", "click left", "mouse 8 -8", "click right");
        var mover = selectionManager.currentSelectedUnit.GetComponent<moveUnit>();
        Assert.False(mover.hasArrived);
        Do("wait 4");
        Assert.True(mover.hasArrived);
        // Arrival counts within 0.25 of the target, not exactly on it.
        Assert.InRange(Vector3.Distance(mover.transform.position, new Vector3(8, 0, -8)), 0, 0.25f);
    }

    [Fact]
    public void WorkerMinesEachSecondUntilTheResourceIsEmpty()
    {
        Do("mouse 3 -3", "click left", "mouse -10 -6", "click right");
        var iron = Tagged("Resource").Single(r => r.name == "Iron").GetComponent<resourceValue>();
        // 13.1 to walk at 2.5 a second, then a second to the first load
        Do("wait 6.4");
        // 60 + 5 = 65 after the first load, and the iron drops from 22 to 17.
        Assert.Equal(65, gameManager.game.oreResource);
        Assert.Equal("65", UIManager.ui.resourceValueIron.text);
        Assert.Equal(17, iron.OreResourceAmount);
        // 17, 12, 7, 2, then the last 2
        Do("wait 5");
        // 60 + 22 = 82: the last load takes only the 2 left, and money stays at 150.
        Assert.Equal(82, gameManager.game.oreResource);
        Assert.Equal(0, iron.OreResourceAmount);
        Assert.Equal(150, gameManager.game.moneyResource);
    }

    [Fact]
    public void CameraPansAndZoomsWithinItsLimits()
    {
        var camera = Camera.main;
        float x = camera.transform.position.x;
        Do("axis Horizontal 1", "axis Horizontal 0");
        // One frame of full horizontal input pans x by 2, checked to 3 decimal places.
        Assert.Equal(x + 2, camera.transform.position.x, 3);
        // After 3 s the zoom has settled at its limits: height 60 and field of view 60 zoomed out,
        // height 20 and 40 zoomed in.
        Do("axis Mouse ScrollWheel -1", "wait 3");
        Assert.Equal(60, camera.transform.position.y, 1);
        Assert.Equal(60, camera.fieldOfView, 1);
        Do("axis Mouse ScrollWheel 1", "wait 3");
        Assert.Equal(20, camera.transform.position.y, 1);
        Assert.Equal(40, camera.fieldOfView, 1);
    }
}
