// Stand-in for CnControls: virtual axes that the host sets and the game reads.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static CnInputManager()
        {
            Engine.OnReset += axes.Clear;
        }

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }
}
