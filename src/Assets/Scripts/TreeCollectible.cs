/*
 * A tree with three uses. With the axe, it shrinks to sprout size over several frames, gives 5
 * wood and is destroyed. Without the axe, a full-size tree gives 1 wood and drops to sprout size,
 * and a sprout can be watered so it regrows to its starting scale. The axe takes priority over the
 * other two, and the tree becomes interactable again once it is full size.
 */
using System.Collections;
using System;
using UnityEngine;

public class TreeCollectible : CollectibleObject
{
    [SerializeField]
    private float GrowingSpeed = 0.2f;
    [SerializeField]
    private float SproutSize;

    private bool CanGrow;
    private float CurrentSize;
    private float MaxSize;
    private bool _chopChopCoroutineActive;

    // Start is called before the first frame update
    public void Start()
    {
        base.Start();
        canBeInteracted = true;
        CurrentSize = MaxSize = transform.localScale.x;
    }

    // Update is called once per frame
    public void Update()
    {
        if (CanGrow && CurrentSize < MaxSize)
        {
            SetScale(CurrentSize + GrowingSpeed * Time.deltaTime);
        }

        if(CurrentSize >= MaxSize)
        {
            canBeInteracted = true;
            CanGrow = false;
        }

        if (_chopChopCoroutineActive)
        {
            canBeInteracted = false;
        }
    }

    public void ResetToSprout()
    {
        SetScale(SproutSize);
    }

    private void SetScale(float scale)
    {
        CurrentSize = scale;
        transform.localScale = new Vector3(scale, scale, scale);
    }

    private void WaterSprout()
    {
        InventoryManager.Instance.RemoveItem(Item.Water);
        CanGrow = true;
        canBeInteracted = false;
    }

    protected override void _Interact()
    {
        if (InventoryManager.Instance.keyItems.Contains(KeyItem.Axe))
        {
            StartCoroutine(ChopChop());
        }
        else if (CurrentSize == SproutSize && InventoryManager.Instance.HasItem(Item.Water, 1)) WaterSprout();
        else if (CurrentSize >= MaxSize)
        {
            InventoryManager.Instance.AddItem(Item.Wood, 1);
            ResetToSprout();
        }
    }

    private IEnumerator ChopChop()
    {
        _chopChopCoroutineActive = true;
        // Shrinks by GrowingSpeed per second, one step per frame; going from 1 to a sprout of 0.2
        // at 0.2 per second takes about 4 seconds.
        while (CurrentSize > SproutSize)
        {
            SetScale(CurrentSize - GrowingSpeed * Time.deltaTime);
            yield return null;
        }

        InventoryManager.Instance.AddItem(Item.Wood, 5);
        Destroy(gameObject);
        _chopChopCoroutineActive = false;
        
    }
}
