// Stand-in for the Standard Assets' CrossPlatformInputManager: the on-screen sticks are axes that the
// host side sets (Horizontal, Vertical for moving, AHorizontal, AVertical for attacking).
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string name) => axes.GetValueOrDefault(name);

        // Host side: where a stick is pushed.
        public static void SetAxis(string name, float value) => axes[name] = value;

        internal static void Clear() => axes.Clear();
    }
}
