/*
 * Checks what grass, trees, rocks and the well give when interacted with. Tools are crafted by key
 * presses after C fills the inventory.
 */
using UnityEngine;
using Xunit;

public class CollectTests : Play
{
    [Fact]
    public void GrassGivesWheatSeedsOrNothingAndIsGone()
    {
        Interact(Find("Grass1"));
        // Seeds count as Wheat; grass gives 0 to 2 of them and then vanishes.
        Assert.InRange(Count(Item.Wheat), 0, 2);
        Assert.Null(Find("Grass1"));
    }

    [Fact]
    public void ATreeGivesWoodAndRegrowsWhenWateredAndTheAxeChopsIt()
    {
        var tree = Find("Tree1").transform;
        Interact(tree.gameObject);
        Assert.Equal(1, Count(Item.Wood));
        // The first chop leaves Tree1 at scale 1.
        Assert.Equal(1, tree.localScale.x);
        Engine.Run(1);
        Engine.Press(KeyCode.C);
        Interact(tree.gameObject);
        // C gave 9999 Water, and watering the tree used one of it.
        Assert.Equal(9998, Count(Item.Water));
        Engine.Run(5.5f);
        // Once watered, the tree grows to scale 2 or more within 5.5 s.
        Assert.True(tree.localScale.x >= 2);
        Engine.Press(KeyCode.A);
        Interact(Find("Tree2"));
        Engine.Run(5.5f);
        Assert.Null(Find("Tree2"));
        // That is 10000 wood after C, minus 2 spent on the axe, plus 5 from felling Tree2.
        Assert.Equal(10000 - 2 + 5, Count(Item.Wood));
    }

    [Fact]
    public void ARockGivesStoneOnlyWithThePickaxe()
    {
        Interact(Find("Rock1"));
        // Without the pickaxe, the rock gives nothing.
        Assert.Equal(0, Count(Item.Stone));
        Engine.Press(KeyCode.C);
        Engine.Press(KeyCode.P);
        Interact(Find("Rock1"));
        Assert.InRange(Count(Item.Stone), 10001, 10002);
    }

    [Fact]
    public void TheWellFillsLevelByLevelAndDrawingGivesThatMuchWater()
    {
        var level = Find("WaterLevel").transform;
        Engine.Click(-10, 6);
        // No timer opens, so the well can't be drawn from yet.
        Assert.Null(Find("ActionTimer(Clone)"));
        Engine.Run(2.5f);
        // The level rises in whole steps: 2 after 2.5 s and 4 after 5.5 s.
        Assert.Equal(2, level.localScale.y);
        Engine.Run(3);
        Assert.Equal(4, level.localScale.y);
        Interact(level.parent.gameObject);
        // Drawing gives as much water as the level, here 4, and empties the well.
        Assert.Equal(4, Count(Item.Water));
        Assert.Equal(0, level.localScale.y);
        Engine.Run(1.5f);
        Assert.Equal(1, level.localScale.y);
    }
}
