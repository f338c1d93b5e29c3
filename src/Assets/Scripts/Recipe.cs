/*
 * Maps each item to a required count, checks that count against the inventory and spends from it.
 * The first successful check sets ValidFirstTime to true, each later successful check sets it to
 * false, and failed checks leave it as it was.
 */
using System.Collections.Generic;
using System.Linq;

public class Recipe : Dictionary<Item, int>
{
    public bool ValidFirstTime;
    private bool _wasValid;

    public bool IsFulfilled()
    {
        var isValid = this.All(keyValuePair => InventoryManager.Instance.HasItem(keyValuePair.Key, keyValuePair.Value));
        if (!isValid) return false;
        
        ValidFirstTime = !_wasValid;
        _wasValid = true;
        return true;
    }

    public void Use()
    {
        foreach (var (key, value) in this)
        {
            InventoryManager.Instance.RemoveItem(key, value);
        }
    }
}
