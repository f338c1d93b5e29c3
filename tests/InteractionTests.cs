/*
 * Checks the action timer: a press on its winning zone, the penalty for a miss, a timer left to
 * run out, and hover outlines.
 */
using UnityEngine;
using Xunit;

public class InteractionTests : Play
{
    [Fact]
    public void SpaceOnTheWinningZoneInteractsAtOnceAndAMissOnlyAfterThePenalty()
    {
        Interact(Find("Tree1"));
        Assert.Equal(1, Count(Item.Wood));
        Engine.Run(1);
        Engine.Click(-6, 4);
        // Space pressed at once is a miss, before the cursor reaches the winning zone.
        Engine.Press(KeyCode.Space);
        Engine.Run(1.9f);
        Assert.Equal(1, Count(Item.Wood));
        Engine.Run(0.2f);
        // The wood arrives only between 1.9 and 2.1 s after the miss.
        Assert.Equal(2, Count(Item.Wood));
    }

    [Fact]
    public void ATimerLeftToRunOutInteractsOnce()
    {
        Engine.Press(KeyCode.C);
        Engine.Press(KeyCode.P);
        Engine.Click(6, 0);
        Engine.Run(2.1f);
        var stones = Count(Item.Stone);
        Assert.InRange(stones, 10001, 10002);
        // This second timer gives nothing after 0.5 s and gives stone only once it has run out.
        Engine.Click(6, 4);
        Engine.Run(0.5f);
        Assert.Equal(stones, Count(Item.Stone));
        Engine.Run(3.5f);
        Assert.True(Count(Item.Stone) > stones);
        // No timer object remains after it has run out.
        Assert.Null(Find("ActionTimer(Clone)"));
    }

    [Fact]
    public void AnObjectIsOutlinedOnlyWhileHoveredAndInteractable()
    {
        var tree = Find("Tree1").GetComponent<Outline>();
        Engine.Mouse(-6, 0);
        Assert.True(tree.enabled);
        Engine.Mouse(6, 0);
        Assert.False(tree.enabled);
        // Rock1 is neither hovered nor interactable, so it has no outline.
        Assert.False(Find("Rock1").GetComponent<Outline>().enabled);
    }
}
