// A plain stand-in for Unity's UI and TextMeshPro, not Unity: only the members that src/Assets calls.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
        /// <summary>
        /// This starts as all zero here, unlike Unity's default color block.
        /// </summary>
        public ColorBlock colors;
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color disabledColor;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }
}
