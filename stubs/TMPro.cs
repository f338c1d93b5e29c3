// Stand-in for TextMeshPro (TMPro): a text on the screen is its string, colour and style; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    /// <summary>
    /// Only two values here; TMPro's FontStyles also has Italic, Underline and more.
    /// </summary>
    public enum FontStyles { Normal = 0, Bold = 1 }

    public class TMP_Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public FontStyles fontStyle;
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
