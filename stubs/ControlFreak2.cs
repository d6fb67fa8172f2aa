// Stand-in for the Control Freak 2 touch-input asset (ControlFreak2): the axes that the host sets.
using System.Collections.Generic;

namespace ControlFreak2
{
    public static class CF2Input
    {
        /// <summary>Set by the host; an axis not set answers 0.</summary>
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) { return axes.TryGetValue(name, out float value) ? value : 0f; }
    }
}
