// Small working replacement for the standard assets' CrossPlatformInputManager: one registry of
// named virtual axes.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        private static Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis>();

        public static bool AxisExists(string name)
        {
            return axes.ContainsKey(name);
        }

        public static void RegisterVirtualAxis(VirtualAxis axis)
        {
            axes.Add(axis.name, axis);
        }

        public static VirtualAxis VirtualAxisReference(string name)
        {
            return axes[name];
        }

        public class VirtualAxis
        {
            public string name;
            private float value;

            public VirtualAxis(string name)
            {
                this.name = name;
            }

            public float GetValue { get { return value; } }

            public void Update(float value)
            {
                this.value = value;
            }
        }
    }
}
