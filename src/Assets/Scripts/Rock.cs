/*
 * A rock that becomes interactable once the pickaxe is owned and gives stone each time it is used.
 */
using System;
using UnityEngine;

public class Rock : InteractableObject
{
    [SerializeField]
    private int minItem;
    [SerializeField]
    private int maxItem;
    private void Start()
    {
        base.Start();
    }

    private void Update()
    {
        if (!canBeInteracted && InventoryManager.Instance.keyItems.Contains(KeyItem.Pickaxe))
        {
            canBeInteracted = true;
        }
    }

    protected override void _Interact()
    {
        // Int Range excludes maxItem, so a minItem of 1 and a maxItem of 4 give 1 to 3 stones.
        InventoryManager.Instance.AddItem(Item.Stone, UnityEngine.Random.Range(minItem, maxItem));
    }
}
