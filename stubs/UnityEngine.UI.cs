// Stand-in for Unity's UI (UnityEngine.UI): the Text and Image members that the game's scripts call.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        float fill = 1f;

        /// <summary>Kept between 0 and 1, as in Unity.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Max(0f, Math.Min(1f, value)); }
        }
    }
}
