/*
 * Grass that picks a random seed type at start. When gathered, it gives some of those seeds unless
 * the type is None, then destroys itself.
 */
using System;
using UnityEngine;

public class GrassCollectible : CollectibleObject
{
    private SeedsType seedType;

    // Start is called before the first frame update
    public new void Start()
    {
        base.Start();
        
        var possibleSeeds = Enum.GetValues(typeof(SeedsType));

        seedType = (SeedsType) possibleSeeds.GetValue(UnityEngine.Random.Range(0, possibleSeeds.Length));
        canBeInteracted = true;
    }
    
    protected override void _Interact()
    {
        if (seedType != SeedsType.None)
        {
            // Int Range excludes 3, so 0 to 2 seeds are given; a zero adds nothing and logs
            // nothing.
            int quantity = UnityEngine.Random.Range(0, 3);
            InventoryManager.Instance.AddItem((Item)seedType, quantity);
        }

        Destroy(gameObject);
    }
}
