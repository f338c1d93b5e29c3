// The farm scene that Unity would load, built in code as its loader would build it, each object placed so that
// a player can reach it: the ground is x and z from -20 to 20, and a click names a ground point.
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;

public static class FarmScene
{
    /// <summary>
    /// Objects join Engine.Objects when made, so Clear runs first; AddComponent on an active object
    /// runs its Awake at once, before the Set calls below fill its fields.
    /// </summary>
    public static void Build()
    {
        Engine.Clear();
        // The camera looks straight down from (0, 20, 0), so a screen point (x, y) is the ground
        // point (x, y): "click 3 4" aims at x 3, z 4.
        Place("Main Camera", 0, 20, 0).AddComponent<Camera>();
        var ground = Place("Ground", 0, -0.5f, 0);
        // Utils.PlaceAtMouse casts against this layer only, so it hits the ground and ignores the
        // other objects, which stay on layer 0.
        ground.layer = LayerMask.NameToLayer("Terrain");
        // The box spans y -1 to 0, so a ray down from the camera meets its top at y 0, distance
        // 20.
        ground.AddComponent<Collider>().size = new Vector3(40, 1, 40);
        Place("Player", 0, 0, -10).AddComponent<PlayerControl>();

        var managers = new GameObject("Managers");
        managers.AddComponent<InventoryManager>();
        // Names must match the declared fields exactly, including the capital in AxeText.
        Set(managers.AddComponent<CraftManager>(), ("pickaxeText", Text("PickaxeRecipe", "Pickaxe: 4 wood")),
            ("AxeText", Text("AxeRecipe", "Axe: 2 wood, 2 stone")), ("swordText", Text("SwordRecipe", "Sword: 10 gold, 2 wood, 3 stone")));
        Set(managers.AddComponent<Logger>(), ("messageText", Text("Message", "")));
        // Inactive like every prefab here, so neither Raycast nor Look sees it until it is
        // activated or copied.
        var preview = Prefab("FarmlandPreview");
        preview.AddComponent<MeshRenderer>().material = new Material("Preview");
        Set(managers.AddComponent<FarmlandManager>(), ("farmland", FarmlandPrefab()), ("farmland_model", preview));
        managers.AddComponent<DebugUIManager>().numbersOfPlayersText = Text("PlayersText", "");

        foreach (var (name, z) in new[] { ("Tree1", 0f), ("Tree2", 4f) })
        {
            var tree = Interactable<TreeCollectible>(name, -6, z, new Vector3(1, 3, 1));
            // Collider bounds ignore localScale, so the tree is still hit as a 1 x 3 x 1 box.
            tree.transform.localScale = new Vector3(2, 2, 2);
            Set(tree, ("SproutSize", 1f));
        }
        foreach (var (name, z) in new[] { ("Rock1", 0f), ("Rock2", 4f) })
            Set(Interactable<Rock>(name, 6, z, Vector3.one), ("minItem", 2), ("maxItem", 4));
        foreach (var (name, x) in new[] { ("Grass1", -2f), ("Grass2", 0f), ("Grass3", 2f) })
            Interactable<GrassCollectible>(name, x, 4, new Vector3(1, 0.5f, 1));
        foreach (var (name, z) in new[] { ("Cow1", 6f), ("Cow2", -2f) })
        {
            var cow = Interactable<Animal>(name, 12, z, new Vector3(1.5f, 1, 1));
            // At speed 1 the agent moves 1/64 unit a frame, one unit per second.
            cow.gameObject.AddComponent<NavMeshAgent>().speed = 1;
            cow.gameObject.AddComponent<MeshRenderer>().material = new Material("Cow");
            Set(cow, ("health", 3), ("hurtMaterial", new Material("Hurt")), ("radius", 2f), ("minTimeWait", 2f), ("maxTimeWait", 5f));
        }
        // A child at the well's position (-10, 0, 6), so WaterWell.Start finds it with
        // GetComponentInChildren.
        var level = Place("WaterLevel", 0, 0, 0, Interactable<WaterWell>("Well", -10, 6, new Vector3(2, 1, 2)).transform);
        level.transform.localScale = new Vector3(1, 0, 1);
        level.AddComponent<MeshRenderer>().material = new Material("Water");
        level.AddComponent<WaterWell_WaterLevel>();

        var timer = Prefab("ActionTimer");
        // Local x under the timer: cursor and Start at -3, End at 3, winning zone at 0.5.
        var cursor = Place("Cursor", -3, 0, 0, timer.transform);
        cursor.AddComponent<MeshCollider>().size = new Vector3(0.2f, 1, 1);
        cursor.SetActive(false);
        var zone = Place("WinningZone", 0.5f, 0, 0, timer.transform);
        zone.AddComponent<MeshCollider>().size = Vector3.one;
        var actionTimer = timer.AddComponent<ActionTimer>();
        actionTimer.cursorObject = cursor;
        actionTimer.winningObjects = new List<GameObject> { zone };
        Set(actionTimer, ("timePenaltyIfFailed", 2), ("cursorSpeed", 3f),
            ("startPos", Place("Start", -3, 0, 0, timer.transform).transform), ("endPos", Place("End", 3, 0, 0, timer.transform).transform));
        // The key is the path Resources.Load looks up.
        Engine.Assets["Prefabs/ActionTimer"] = timer;
        var wheat = Prefab("Wheat");
        wheat.AddComponent<MeshRenderer>().material = new Material("Wheat");
        Engine.Assets["Prefabs/Seeds/Wheat/Wheat"] = wheat;
    }

    /// <summary>
    /// Two soil cylinders share one dry and one wet material, with a half-scale seed point 0.2
    /// above each.
    /// </summary>
    private static GameObject FarmlandPrefab()
    {
        var farmland = Prefab("Farmland");
        farmland.AddComponent<Collider>().size = new Vector3(2, 0.2f, 2);
        farmland.AddComponent<Outline>();
        var floor = Place("Floor", 0, 0, 0, farmland.transform).AddComponent<MeshRenderer>();
        floor.size = new Vector3(2, 0.1f, 2);
        floor.material = new Material("Soil");
        var (dry, wet) = (new Material("Dry"), new Material("Wet"));
        var seeds = new List<Transform>();
        foreach (var x in new[] { -0.5f, 0.5f })
        {
            var cylinder = Place("Cylinder", x, 0, 0, farmland.transform);
            cylinder.AddComponent<MeshRenderer>().material = dry;
            Set(cylinder.AddComponent<Farmland_cylinder>(), ("dryDirtMaterial", dry), ("wetDirtMaterial", wet));
            var seed = Place("SeedPoint", x, 0.2f, 0, farmland.transform).transform;
            seed.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            seeds.Add(seed);
        }
        // Engine.Clone remaps this list so each copy points at its own seed points.
        Set(farmland.AddComponent<Farmland>(), ("seedsTransform", seeds));
        return farmland;
    }

    private static GameObject Place(string name, float x, float y, float z, Transform parent = null)
    {
        var o = new GameObject(name);
        // Without worldPositionStays the local position set next is relative to the parent, or to
        // the world when parent is null.
        o.transform.SetParent(parent, false);
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    // A prefab is an inactive object: it takes no part in the scene until Instantiate makes an active copy.
    private static GameObject Prefab(string name)
    {
        var o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    private static T Interactable<T>(string name, float x, float z, Vector3 size) where T : InteractableObject, new()
    {
        // Collider and Outline go on before T so they exist when T's Awake runs, which
        // AddComponent triggers.
        var o = Place(name, x, 0, z);
        o.AddComponent<Collider>().size = size;
        o.AddComponent<Outline>();
        return o.AddComponent<T>();
    }

    private static TextMeshProUGUI Text(string name, string text)
    {
        var t = new GameObject(name).AddComponent<TextMeshProUGUI>();
        t.text = text;
        t.color = Color.gray;
        return t;
    }

    // The private [SerializeField] fields, set as the scene file would set them.
    private static void Set(object target, params (string field, object value)[] fields)
    {
        // GetField sees only fields declared on the runtime type, so an inherited private field or
        // a misspelled name gives null and SetValue throws NullReferenceException.
        foreach (var (field, value) in fields)
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
