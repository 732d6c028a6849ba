// Stands in for Unity's Standard Assets: the cross-platform input that the host or a test feeds, and the camera wall-clip guard.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> held = new HashSet<string>();
        static Dictionary<string, int> downFrame = new Dictionary<string, int>();

        public static void SetAxis(string name, float value) { axes[name] = value; }

        // A press reads as down for the next frame, and held until released.
        public static void SetButtonDown(string name)
        {
            held.Add(name);
            downFrame[name] = Engine.frame + 1;
        }

        public static void SetButtonUp(string name) { held.Remove(name); }

        public static float GetAxis(string name) { return axes.TryGetValue(name, out float value) ? value : 0; }
        public static bool GetButton(string name) { return held.Contains(name); }
        public static bool GetButtonDown(string name) { return downFrame.TryGetValue(name, out int f) && f == Engine.frame; }
    }
}

namespace UnityStandardAssets.Cameras
{
    public class ProtectCameraFromWallClip : MonoBehaviour { }
}
