/*
 * Holds the crafting rules for key items and lets the player craft them from the keyboard, with P,
 * A and S mapped to pickaxe, axe and sword. A press for an item not yet owned checks its recipe
 * against the inventory. If the recipe is met, it spends the ingredients, adds the key item and
 * logs the new capability; otherwise it logs a warning. The inventory calls SetKeyItemsAsAvailable
 * when a recipe first becomes affordable, which makes the matching label black and bold. Crafting
 * sets that label back to normal weight.
 */
using System;
using TMPro;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Serialization;

public class CraftManager : Singleton<CraftManager>
{
    /// <summary>
    /// Each Recipe instance keeps its own first-fulfilled flag, and because this dictionary is
    /// static every caller shares that state.
    /// </summary>
    public static readonly Dictionary<KeyItem, Recipe> KeyItemsRecipes = new Dictionary<KeyItem, Recipe> {
            { KeyItem.Pickaxe, new Recipe {
                    { Item.Wood, 4 }
                }
            },
            { KeyItem.Axe, new Recipe {
                    { Item.Wood, 2 },
                    { Item.Stone, 2 }
                }
            },
            { KeyItem.Sword, new Recipe {
                    { Item.Gold, 10 },
                    { Item.Wood, 2 },
                    { Item.Stone, 3 }
                }
            }
        };

    [SerializeField] private TMP_Text pickaxeText;
    [SerializeField] private TMP_Text swordText;
    [SerializeField] private TMP_Text AxeText;

    private static readonly Dictionary<KeyItem, string> KeyItemsCapabilities = new Dictionary<KeyItem, string>
    {
        { KeyItem.Pickaxe, "You can now break rocks!" },
        { KeyItem.Axe, "You can now chop some trees!" },
        { KeyItem.Sword, "You can finally get rid of the cows!" }
    };
    
    public static bool CanCraft(KeyItem keyItem)
    {
        return KeyItemsRecipes[keyItem].IsFulfilled();
    }

    /// <summary>
    /// Throws before spending anything, so callers should check CanCraft first, as Update does.
    /// </summary>
    public static void Craft( KeyItem keyItem)
    {
        if(!CanCraft(keyItem))
        {
            throw new Exception($"Trying to craft {keyItem} but doesn't have the necessary item to fulfill the recipe");
        }

        KeyItemsRecipes[keyItem].Use();
        InventoryManager.Instance.keyItems.Add(keyItem);
    }

    private static readonly Dictionary<KeyCode, KeyItem> KeyCodeToKeyItem = new Dictionary<KeyCode, KeyItem>
    {
        { KeyCode.P, KeyItem.Pickaxe },
        { KeyCode.A, KeyItem.Axe },
        { KeyCode.S, KeyItem.Sword }
    };

    private void Update()
    {
        // The filter skips key items already owned, so pressing P again after the pickaxe is
        // crafted does nothing.
        foreach(var kvp in KeyCodeToKeyItem.Where(kvp => Input.GetKeyDown(kvp.Key) && !InventoryManager.Instance.keyItems.Contains(kvp.Value)))
        {
            if (CanCraft(kvp.Value))
            {
                Craft(kvp.Value);
                SetKeyItemsAsGained(kvp.Value);
                Logger.Instance.LogInfo("Successfully crafted a " + kvp.Value.ToString().ToLower() + "! " + KeyItemsCapabilities[kvp.Value]);
            }
            else
            {
                Logger.Instance.LogWarning("You don't have the necessary items to craft a " + kvp.Value.ToString().ToLower());
            }
        }
    }

    /// <summary>
    /// Called only on a recipe's first fulfilment; a later shortfall does not undo the styling.
    /// </summary>
    public void SetKeyItemsAsAvailable(KeyItem keyItem)
    {
        switch (keyItem)
        {
            case KeyItem.Pickaxe:
                pickaxeText.color = Color.black;
                pickaxeText.fontStyle = FontStyles.Bold;
                break;
            case KeyItem.Axe:
                AxeText.color = Color.black;
                AxeText.fontStyle = FontStyles.Bold;
                break;
            case KeyItem.Sword:
                swordText.color = Color.black;
                swordText.fontStyle = FontStyles.Bold;
                break;
        }
    }
    
    public void SetKeyItemsAsGained(KeyItem keyItem)
    {
        switch (keyItem)
        {
            case KeyItem.Pickaxe:
                pickaxeText.fontStyle = FontStyles.Normal;
                break;
            case KeyItem.Axe:
                AxeText.fontStyle = FontStyles.Normal;
                break;
            case KeyItem.Sword:
                swordText.fontStyle = FontStyles.Normal;
                break;
        }
    }
}
