using UnityEngine;
using TMPro;

public class DebugUIManager : MonoBehaviour
{
    public TextMeshProUGUI numbersOfPlayersText;

    void Awake()
    {
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {
        // The count shown is always 1, rewritten every frame.
        numbersOfPlayersText.text = "Players in game: " + 1;
    }
}
