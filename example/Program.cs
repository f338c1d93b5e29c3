// The start: loads the farm scene and plays it from typed commands, one a line; frames run only inside them.
using System;
using System.Linq;
using TMPro;
using UnityEngine;

// One frame before the first look runs every Start and sets the hovered object, so the first
// listing shows the scene as played.
FarmScene.Build();
Engine.Frame();
Look();
// The loop ends when standard input is closed.
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float x = 0, z = 0;
    // This holds only for exactly three words with two numbers: "click 3 4" gives x 3, z 4, while
    // "click 3" fails and falls to the help text.
    var point = words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out z);
    // An empty line gives null here and also prints the help.
    switch (words.FirstOrDefault())
    {
        case "key" when words.Length == 2 && Enum.TryParse(words[1], out KeyCode key):
            Engine.Press(key);
            break;
        case "mouse" when point:
            Engine.Mouse(x, z);
            break;
        case "click" when point:
            Engine.Click(x, z);
            break;
        // Run rounds to whole 1/64-second frames: "wait 2" runs 128 frames.
        case "wait" when words.Length == 2 && float.TryParse(words[1], out var seconds):
            Engine.Run(seconds);
            break;
        case "look":
            Look();
            break;
        case "inventory":
            InventoryManager.Instance.DebugInventory();
            break;
        case "sell" when words.Length == 1:
            InventoryManager.Instance.SellEverything();
            break;
        // Item names are parsed as written, case-sensitive, so "sell Wood" works and "sell wood"
        // prints the help.
        case "sell" when words.Length == 2 && Enum.TryParse(words[1], out Item item):
            InventoryManager.Instance.Sell(item);
            break;
        default:
            Console.WriteLine("Commands: key P|A|S|C|F|Escape|Space, mouse X Z, click X Z, wait SECONDS, look, inventory, sell, sell ITEM");
            break;
    }
}

// The screen as text: each object with a collider or a renderer, then each text.
static void Look()
{
    foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy && (o.GetComponent<Collider>() != null || o.GetComponent<Renderer>() != null)))
    {
        // An outline counts only when its component is present and enabled.
        var outlined = o.GetComponent<Outline>()?.enabled == true ? " outlined" : "";
        var material = o.GetComponent<Renderer>()?.material is Material m ? " " + m.name : "";
        Console.WriteLine($"{o.name} at {o.transform.position} scale {o.transform.localScale}{material}{outlined}");
    }
    foreach (var text in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<TMP_Text>()).Where(t => t != null))
        Console.WriteLine($"{text.gameObject.name}: \"{text.text}\" {text.fontStyle} {text.color}");
}
