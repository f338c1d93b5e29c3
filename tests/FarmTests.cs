/*
 * Checks placing farmland with F, planting, watering and harvesting wheat, and cows, which are
 * fought with the sword and trample a ripe crop.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FarmTests : Play
{
    [Fact]
    public void FThenFPlacesFarmlandUnderTheMouseAndEscapeCancels()
    {
        // F, Escape, F leaves placement open but places nothing; a second F is needed to confirm.
        Engine.Press(KeyCode.F);
        Engine.Press(KeyCode.Escape);
        Engine.Press(KeyCode.F);
        Assert.Null(Find("Farmland(Clone)"));
        // The farmland sits at the ground point under the mouse.
        Assert.Equal(new Vector3(-10, 0, -4), PlaceFarmland(-10, -4).transform.position);
    }

    [Fact]
    public void WateredWheatGrowsAndIsHarvested()
    {
        var farmland = PlaceFarmland(-10, -4);
        Engine.Press(KeyCode.C);
        Interact(farmland);
        // Planting used one of C's 9999 wheat and spawned two wheat plants.
        Assert.Equal(9998, Count(Item.Wheat));
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "Wheat(Clone)"));
        // Watering makes the soil material Wet, and it is Dry again after 2.5 s.
        Assert.Equal("Wet", Find("Cylinder").GetComponent<Renderer>().material.name);
        Engine.Run(2.5f);
        Assert.Equal("Dry", Find("Cylinder").GetComponent<Renderer>().material.name);
        Interact(farmland);
        // The harvest returns one wheat: 9998 + 1.
        Assert.Equal(9999, Count(Item.Wheat));
        Assert.Null(Find("Wheat(Clone)"));
    }

    [Fact]
    public void ACowNeedsTheSwordAndDiesOfItsLastHit()
    {
        var cow = Find("Cow2");
        // Before the sword is crafted, the cow can't be interacted with.
        Assert.False(cow.GetComponent<Animal>().canBeInteracted);
        Engine.Press(KeyCode.C);
        Engine.Press(KeyCode.S);
        Interact(cow);
        // Each hit shows the Hurt material, which turns back to Cow within a second.
        Assert.Equal("Hurt", cow.GetComponent<Renderer>().material.name);
        Engine.Run(1);
        Assert.Equal("Cow", cow.GetComponent<Renderer>().material.name);
        Interact(cow);
        Engine.Run(1);
        Interact(cow);
        // The third hit kills the cow.
        Assert.Null(Find("Cow2"));
        Assert.Equal(10000, Count(Item.Meat));
        // Meat is 9999 plus one, and leather gains 0 or 1.
        Assert.InRange(Count(Item.Leather), 9999, 10000);
    }

    [Fact]
    public void ACowOnARipeCropTramplesIt()
    {
        var farmland = PlaceFarmland(-10, -4);
        Engine.Press(KeyCode.C);
        Interact(farmland);
        Engine.Run(2.5f);
        // A cow standing on the ripe crop tramples it within one frame and posts a message.
        Find("Cow1").transform.position = farmland.transform.position;
        Engine.Frame();
        Assert.Null(Find("Wheat(Clone)"));
        Assert.StartsWith("Oh no!", Screen("Message").text);
    }
}
