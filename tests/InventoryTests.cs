/*
 * Checks crafting the three key items, the inventory refusing a removal it can't cover, selling
 * items for gold, and the texts on screen.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class InventoryTests : Play
{
    [Fact]
    public void KeyItemsAreCraftedFromTheirRecipesOnlyWithTheItems()
    {
        Engine.Press(KeyCode.P);
        // With nothing held, P crafts nothing and the message turns yellow.
        Assert.Empty(InventoryManager.Instance.keyItems);
        Assert.Equal(Color.yellow, Screen("Message").color);
        Engine.Press(KeyCode.C);
        // Once C has filled the inventory, the pickaxe recipe is shown bold.
        Assert.Equal(FontStyles.Bold, Screen("PickaxeRecipe").fontStyle);
        Engine.Press(KeyCode.P);
        Engine.Press(KeyCode.A);
        Engine.Press(KeyCode.S);
        Assert.Equal(new[] { KeyItem.Pickaxe, KeyItem.Axe, KeyItem.Sword }, InventoryManager.Instance.keyItems);
        // Once the pickaxe is crafted, its recipe is no longer bold.
        Assert.Equal(FontStyles.Normal, Screen("PickaxeRecipe").fontStyle);
        // Wood started at 9999, and the pickaxe, axe and sword took 4, 2 and 2.
        Assert.Equal(9999 - 4 - 2 - 2, Count(Item.Wood));
        Assert.Equal(9999 - 2 - 3, Count(Item.Stone));
        Assert.Equal(9999 - 10, Count(Item.Gold));
    }

    [Fact]
    public void TheInventoryRefusesARemovalBeyondWhatIsHeldAndSellsForGold()
    {
        // Removing wood from an empty inventory returns false and shows a red message.
        Assert.False(InventoryManager.Instance.RemoveItem(Item.Wood));
        Assert.Equal(Color.red, Screen("Message").color);
        Engine.Press(KeyCode.C);
        InventoryManager.Instance.Sell(Item.Wood);
        // Each unit of wood sells for one gold: 9999 + 9999.
        Assert.Equal(2 * 9999, Count(Item.Gold));
        Assert.Equal(0, Count(Item.Wood));
        InventoryManager.Instance.Sell(Item.Gold);
        // Selling gold leaves the gold count unchanged.
        Assert.Equal(2 * 9999, Count(Item.Gold));
        InventoryManager.Instance.SellEverything();
        // Selling everything adds five more stocks of 9999 gold.
        Assert.Equal(7 * 9999, Count(Item.Gold));
        Assert.Equal(0, Count(Item.Leather));
    }

    [Fact]
    public void TheScreenShowsThePlayersAndTheLastMessage()
    {
        Assert.Equal("Players in game: 1", Screen("PlayersText").text);
        Interact(Find("Tree1"));
        Assert.Equal("Gained 1 Wood", Screen("Message").text);
        Assert.Equal(Color.white, Screen("Message").color);
    }
}
