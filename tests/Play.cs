using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the farm scene anew, as a new game, and plays it as a player would.
public abstract class Play
{
    /// <summary>
    /// Static state outlives a test, so it is reset before the scene is rebuilt.
    /// </summary>
    protected Play()
    {
        Farmland.All.Clear();
        PlayerControl.ActionTimerObject = null;
        foreach (var recipe in CraftManager.KeyItemsRecipes.Values)
        {
            recipe.ValidFirstTime = false;
            // A private flag left set by an earlier test would change how the recipe shows.
            typeof(Recipe).GetField("_wasValid", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(recipe, false);
        }
        FarmScene.Build();
        Engine.Frame();
    }

    /// <summary>
    /// Only active objects count, so a destroyed or hidden object gives null.
    /// </summary>
    protected static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    protected static TMP_Text Screen(string name) => Find(name).GetComponent<TMP_Text>();

    /// <summary>
    /// Reads the private stock; an item missing from it throws KeyNotFoundException.
    /// </summary>
    protected static int Count(Item item) =>
        ((Dictionary<Item, int>)typeof(InventoryManager).GetField("m_Inventory", BindingFlags.Instance | BindingFlags.NonPublic)
            .GetValue(InventoryManager.Instance))[item];

    // Clicks the object, then presses Space while the timer's cursor is on its winning zone.
    protected static void Interact(GameObject target)
    {
        Engine.Click(target.transform.position.x, target.transform.position.z);
        // After 1.2 s the timer's cursor sits on the winning zone.
        Engine.Run(1.2f);
        Engine.Press(KeyCode.Space);
    }

    protected static GameObject PlaceFarmland(float x, float z)
    {
        Engine.Mouse(x, z);
        // The first F enters placement mode, and the second places farmland under the mouse.
        Engine.Press(KeyCode.F);
        Engine.Press(KeyCode.F);
        Engine.Frame();
        return Find("Farmland(Clone)");
    }
}
