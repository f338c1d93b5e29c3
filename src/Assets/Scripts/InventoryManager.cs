/*
 * Keeps the player's item counts and owned key items. Every item type starts at zero, so count
 * lookups always find an entry. Adding items logs the gain and rechecks each key item recipe, so a
 * crafting label lights up the first time its recipe is affordable. Removal refuses and logs an
 * error when stock is short. Selling turns an item's whole count into the same amount of gold, and
 * the C key grants 9999 of each item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class InventoryManager : Singleton<InventoryManager>
{
    private Dictionary<Item, int> m_Inventory = new Dictionary<Item, int>();
    private readonly Item[] _itemTypes = (Item[])Enum.GetValues(typeof(Item));
    
    [HideInInspector]
    public List<KeyItem> keyItems = new List<KeyItem>();

    public InventoryManager()
    {
        foreach(Item type in Enum.GetValues(typeof(Item)))
        {
            m_Inventory[type] = 0;
        }
    }

    public void AddItem(Item type, int count = 1)
    {
        if(count > 0) Logger.Instance.LogInfo($"Gained {count} {type}{(count>1 ? "s": "")}");
        m_Inventory[type] += count;

        foreach (var kvp in CraftManager.KeyItemsRecipes)
        {
            // Called for its side effect of setting ValidFirstTime, which is true only after the
            // first check that finds the recipe met.
            kvp.Value.IsFulfilled();
            if (kvp.Value.ValidFirstTime)
            {
                CraftManager.Instance.SetKeyItemsAsAvailable(kvp.Key);
            }
        }
    }
    
    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.C))
        {
            Logger.Instance.LogInfo("Enabled cheat mode");
            EnableCheat();
        }
    }

    public bool RemoveItem(Item type, int count = 1)
    {
        if(m_Inventory[type] >= count)
        {
            m_Inventory[type] -= count;
            return true;
        }
        else
        {
            Logger.Instance.LogError($"Item {type} is in insufficient quantity (has {m_Inventory[type]}, requested {count}).");
        }
        return false;
    }

    public bool HasItem(Item type, int count = 1)
    {
        return m_Inventory[type] >= count;
    }
    
    public void DebugInventory()
    {
        var output = "";
        foreach(Item key in m_Inventory.Keys)
        {
            if (m_Inventory[key]>0) output += $"{key}: {m_Inventory[key]}\n";
        }

        Debug.Log(output);
    }

    public void Sell(Item type)
    {
        // One gold per unit, so selling 5 wheat adds 5 gold and removes the 5 wheat.
        var count = m_Inventory[type];
        AddItem(Item.Gold, count);
        RemoveItem(type, count);
    }

    public void SellEverything()
    {
        foreach (var type in _itemTypes)
        {
            if(type == Item.Gold) continue;
            Sell(type);
        }
    }
    
    public void EnableCheat(){
        foreach(Item type in Enum.GetValues(typeof(Item)))
        {
            AddItem(type,9999);
        }
    }
}
