// The engine's part, played in code: builds the scene as the Inspector would have wired it, and turns typed commands into input and frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Returned for an unknown first word and whenever a command's words are missing or fail to
    /// parse. The names in brackets are the keys of buttons, which the Button calls in Build fill.
    /// </summary>
    public const string Usage = "usage: mouse X Y | click left|right | key Escape | axis NAME VALUE | press BUTTON | hover BUTTON true|false | wait SECONDS | show (BUTTON: worker, fighter, academy, power)\n";
    /// <summary>
    /// Keyed by the short names in Build's loop. Each panel is also written into the UIManager
    /// field named "UI" plus its key, and Show lists the keys whose panel has activeSelf true.
    /// </summary>
    public static readonly Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();
    /// <summary>
    /// Looked up by press and hover; a name not in here raises KeyNotFoundException, which Command
    /// turns into Usage.
    /// </summary>
    public static readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();
    /// <summary>
    /// Kept so that Show can print the outline material's colour.
    /// </summary>
    static buildManager build;

    /// <summary>
    /// The GameObject constructor adds every object made here to Engine.objects. y is always 0, so
    /// x and z place the object on the ground plane. The default tag Untagged keeps the object out
    /// of Show's listing.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, 0, z);
        if (parent != null)
            go.transform.parent = parent.transform;
        return go;
    }

    // Something that can be clicked: tagged, with an upright capsule.
    static GameObject Unit(string tag, GameObject parent, float radius, float x = 0, float z = 0)
    {
        // The tag doubles as the name, so Show, which prints tags, lists each placed unit by its
        // kind.
        var go = Make(tag, parent, x, z, tag);
        go.AddComponent<CapsuleCollider>().radius = radius;
        return go;
    }

    /// <summary>
    /// The indicator is a child of the building, so Instantiate copies it with the building and
    /// points the copy's powerObjectIndicator at the copied child.
    /// </summary>
    static void Powered(GameObject building) => building.AddComponent<powerBuilding>().powerObjectIndicator = Make("Power indicator", building);

    /// <summary>
    /// The dissolve template sits under the inactive templates object, so it is neither woken nor
    /// updated until it is cloned. A buildingRadius above 0 marks a building and gives its capsule
    /// radius; the default 0 marks a mobile unit.
    /// </summary>
    static unitCost Cost(float money, float ore, GameObject templates, selectedBuildUnit unit, float buildingRadius = 0)
    {
        var dissolve = Make("Dissolve " + unit, templates);
        var create = dissolve.AddComponent<unitDissolveCreate>();
        create.unit = unit;
        create.isBuilding = buildingRadius > 0;
        create.capsuleRadius = buildingRadius;
        create.dissolveRenderers = new[] { Make("Dissolve mesh", dissolve).AddComponent<Renderer>() };
        return new unitCost { moneyResourceCost = money, oreResourceCost = ore, unitOutlineDissolve = dissolve };
    }

    static GameObject Outline(selectedBuildUnit unit, unitCost cost, GameObject templates)
    {
        var outline = Make("Outline " + unit, templates).AddComponent<outlinePlacement>();
        outline.outlineUnit = unit;
        outline.currentBuildOutline = cost.unitOutlineDissolve;
        return outline.gameObject;
    }

    /// <summary>
    /// The button is a child of its panel, so it is active in hierarchy only while that panel is
    /// shown, and Command refuses press and hover otherwise.
    /// </summary>
    static GameObject Button(string name, string panel, unitCost cost)
    {
        var button = Make(name + " button", panels[panel]);
        button.AddComponent<UIButtonUnit>().linkedCost = cost;
        return buttons[name] = button;
    }

    /// <summary>
    /// Gold gathers money only and anything else gathers ore only; the amount goes into the
    /// matching field and the other field gets 0. For example, ("Iron", false, 22) gives
    /// OreResourceAmount 22 and MoneyResourceAmount 0.
    /// </summary>
    static void Resource(string name, bool gold, float amount, float x, float z)
    {
        var value = Unit("Resource", null, 1f, x, z).AddComponent<resourceValue>();
        value.gameObject.name = name;
        value.gatherMoney = gold;
        value.gatherOre = !gold;
        value.MoneyResourceAmount = gold ? amount : 0;
        value.OreResourceAmount = gold ? 0 : amount;
    }

    /// <summary>
    /// Clears the engine first, so a second call starts from an empty scene. AddComponent wakes
    /// live objects at once, so Awake runs before the fields set on the following lines. Start
    /// waits for the first Frame, by which time every field is filled.
    /// </summary>
    public static void Build()
    {
        Engine.Clear();
        var camera = Make("Main Camera", null, tag: "MainCamera");
        camera.AddComponent<Camera>();
        var view = camera.AddComponent<cameraMovement>();
        // The stub curve is linear, so at time 0.5 rotationZoom reads 72.5 and fovZoom reads 50.
        view.rotationZoom = new AnimationCurve(new Keyframe(0, 60), new Keyframe(1, 85));
        view.fovZoom = new AnimationCurve(new Keyframe(0, 60), new Keyframe(1, 40));

        var ground = Make("Ground", null);
        ground.layer = 8;
        var box = ground.AddComponent<BoxCollider>();
        box.center = new Vector3(0, -0.5f, 0);
        // Spans x and z from -250 to 250 and y from -1 to 0, so the top face lies at y 0 under
        // every object.
        box.size = new Vector3(500, 1, 500);

        var templates = Make("Templates", null);
        // Engine.Frame skips objects under an inactive parent. Prefabs and templates therefore
        // stay idle, while their Instantiate copies have no parent and are live.
        templates.SetActive(false);
        var managers = Make("Managers", null);
        var game = managers.AddComponent<gameManager>();
        game.moneyResource = 150;
        game.oreResource = 60;
        game.workerCosts = Cost(40, 0, templates, selectedBuildUnit.Worker);
        game.fighterCosts = Cost(30, 20, templates, selectedBuildUnit.Fighter);
        game.powercellCosts = Cost(20, 10, templates, selectedBuildUnit.PowerCell, 1f);
        game.academyCosts = Cost(50, 30, templates, selectedBuildUnit.Academy, 2f);
        var units = managers.AddComponent<unitManager>();
        managers.AddComponent<selectionManager>();
        build = managers.AddComponent<buildManager>();
        // Layer 8 gives 1 << 8 = 256, so raycasts with this mask hit only the ground and not the
        // unit capsules, which stay on layer 0.
        build.maskCollision = 1 << ground.layer;
        build.outlineMat = new Material();
        build.powercellOutline = Outline(selectedBuildUnit.PowerCell, game.powercellCosts, templates);
        build.academyOutline = Outline(selectedBuildUnit.Academy, game.academyCosts, templates);

        units.workerPrefab = Unit("Worker", templates, 0.5f);
        units.workerPrefab.AddComponent<moveUnit>();
        units.workerPrefab.AddComponent<Worker>();
        units.fighterPrefab = Unit("Fighter", templates, 0.5f);
        units.fighterPrefab.AddComponent<moveUnit>();
        units.powercellPrefab = Unit("Powercell", templates, 1f);
        var cell = units.powercellPrefab.AddComponent<Powercell>();
        cell.radiusObject = Make("Power radius", units.powercellPrefab);
        // The link sits under templates rather than under the prefab, so Instantiate leaves it
        // uncopied and every powercell copy refers to this same template.
        cell.powerLink = Make("Power link", templates);
        cell.powerLink.AddComponent<LightningLink>();
        units.academyPrefab = Unit("Academy", templates, 2f);
        units.academyPrefab.AddComponent<Academy>();
        Powered(units.academyPrefab);

        var root = Make("UI Root", null);
        var ui = root.AddComponent<UIManager>();
        foreach (var name in new[] { "worker", "hometown", "academy", "powercell", "fighter", "resource", "unitcost", "powercost" })
        {
            panels[name] = Make(name + " panel", root);
            panels[name].SetActive(false);
            // Sets, for example, UIManager.UIworker. GetField gives null for a name with no such
            // public field, and SetValue then throws.
            typeof(UIManager).GetField("UI" + name).SetValue(ui, panels[name]);
        }
        ui.resourceValueMoney = Make("Gold label", root).AddComponent<UILabel>();
        ui.resourceValueIron = Make("Iron label", root).AddComponent<UILabel>();
        ui.resourceMiningValue = Make("Mining label", panels["resource"]).AddComponent<UILabel>();
        ui.resourceUnitCost = Make("Unit cost label", panels["unitcost"]).AddComponent<UILabel>();
        ui.powerBuildingCost = Make("Power label", panels["powercost"]).AddComponent<UILabel>();
        ui.createWorkerBttn = Button("worker", "hometown", game.workerCosts);
        ui.createFighterBttn = Button("fighter", "academy", game.fighterCosts);
        ui.createAcademyBttn = Button("academy", "worker", game.academyCosts);
        ui.createPowerBttn = Button("power", "worker", game.powercellCosts);

        var home = Unit("Hometown", null, 2.5f);
        home.AddComponent<Hometown>();
        Powered(home);
        // Instantiate runs Awake before this flag is set, so only Start, at the first frame, can
        // see it.
        GameObject.Instantiate(units.powercellPrefab, new Vector3(6, 0, 4), Quaternion.identity).GetComponent<Powercell>().addToListFromStart = true;
        Resource("Gold", true, 60, -10, 6);
        Resource("Iron", false, 22, -10, -6);
        GameObject.Instantiate(units.workerPrefab, new Vector3(3, 0, -3), Quaternion.identity);
        var cloud = Make("Cloud", null);
        cloud.AddComponent<CS_Cloud>();
        cloud.AddComponent<CS_ShurikenTintRenderer>();
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on every locale. Text that is not a number
    /// throws FormatException, which ends in Usage.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // Sets the input a command gives and plays one frame; wait plays many, show none.
    public static string Command(string line)
    {
        // An empty or blank line leaves no words, so words[0] throws IndexOutOfRangeException and
        // gives Usage.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "mouse":
                    // The mouse position persists across frames. Only clicks and keys are cleared
                    // after each frame.
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    break;
                case "click":
                    // Left maps to mouse button 0 and right to 1; any other word throws
                    // FormatException.
                    Input.buttonsDown.Add(words[1] == "left" ? 0 : words[1] == "right" ? 1 : throw new FormatException());
                    break;
                case "key":
                    Input.keysDown.Add(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "axis":
                    // The axis name is every word between the first and the last, so "axis Mouse
                    // ScrollWheel 0.5" sets "Mouse ScrollWheel" to 0.5. A bare "axis" gives an
                    // invalid range, an ArgumentException.
                    Input.axes[string.Join(" ", words[1..^1])] = Number(words[^1]);
                    break;
                case "press":
                case "hover":
                    var button = buttons[words[1]];
                    if (!button.activeInHierarchy)
                        return words[1] + " button is hidden\n";
                    // Get adds a listener if the button has none. If nothing has subscribed,
                    // onClick is null and the command plays only its frame.
                    var listener = UIEventListener.Get(button);
                    if (words[0] == "press")
                        listener.onClick?.Invoke(button);
                    else
                        listener.onHover?.Invoke(button, bool.Parse(words[2]));
                    break;
                case "wait":
                    // Frames of 0.02 s, so "wait 1" plays 50 frames and a zero or negative time
                    // plays none. It returns without the extra frame below.
                    for (int i = (int)Math.Round(Number(words[1]) / 0.02f); i > 0; i--)
                        Engine.Frame(0.02f);
                    return "";
                case "show":
                    return Show();
                default:
                    return Usage;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is KeyNotFoundException)
        {
            return Usage;
        }
        // The frame follows the input so that Update sees it. Frame then clears the clicks and
        // keys, so each one counts for one frame only.
        Engine.Frame(0.02f);
        return "";
    }

    static string Show()
    {
        var ui = UIManager.ui;
        var selected = selectionManager.currentSelectedUnit;
        var text = new StringBuilder();
        // The bool test on selected treats a destroyed unit as nothing.
        text.AppendLine($"mode {gameManager.game.currentGameMode}; gold {ui.resourceValueMoney.text}; iron {ui.resourceValueIron.text}; selected {(selected ? selected.name : "nothing")}");
        text.AppendLine("open panels: " + string.Join(", ", panels.Where(p => p.Value.activeSelf).Select(p => p.Key)));
        text.AppendLine($"unit cost '{ui.resourceUnitCost.text}'; mining '{ui.resourceMiningValue.text}'; power '{ui.powerBuildingCost.text}'; outline {build.outlineMat.color}");
        // Objects are listed in creation order. Prefabs under the inactive templates object are
        // left out, and so is anything tagged Untagged.
        foreach (var go in Engine.objects.Where(go => go.activeInHierarchy && go.tag != "Untagged"))
        {
            text.Append($"{go.tag} {go.transform.position}");
            var power = go.GetComponent<powerBuilding>();
            if (power)
                text.Append($" power {power.currentPower}/{power.powerRequired} powered {power.isPowered}");
            var move = go.GetComponent<moveUnit>();
            if (move)
                text.Append($" arrived {move.hasArrived}");
            var value = go.GetComponent<resourceValue>();
            if (value)
                text.Append($" {go.name}: gold {value.MoneyResourceAmount} iron {value.OreResourceAmount}");
            var camera = go.GetComponent<Camera>();
            if (camera)
                text.Append($" rotation {go.transform.rotation} fov {camera.fieldOfView:F1}");
            text.AppendLine();
        }
        return text.ToString();
    }
}
