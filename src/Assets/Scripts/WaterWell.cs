/*
 * A well the player can draw from only while its child water level is above zero; drawing adds
 * that amount as Water, empties the level and restarts its single rising coroutine.
 */
using UnityEngine;

public class WaterWell : InteractableObject
{
    private WaterWell_WaterLevel _waterLevel;

    public new void Start()
    {
        base.Start();
        _waterLevel = GetComponentInChildren<WaterWell_WaterLevel>();
    }

    private void Update()
    {
        canBeInteracted = _waterLevel.currentLevel > 0;
    }

    protected override void _Interact()
    {
        InventoryManager.Instance.AddItem(Item.Water, _waterLevel.currentLevel);
        _waterLevel.ResetLevel();
        _waterLevel.StopAllCoroutines();
        _waterLevel.StartCoroutine(_waterLevel.RiseWaterCoroutine());
    }
}
