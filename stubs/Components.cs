// Stands in for Unity's rendering, animation and audio parts: they keep what they are told and draw or play nothing.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    // Keeps its parameters (a trigger stays set until reset) and animates nothing.
    public class Animator : Behaviour
    {
        /// <summary>
        /// Any name is accepted and read back, with a wrong type giving the default; Unity knows
        /// only the parameters its controller defines and warns on others.
        /// </summary>
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public bool applyRootMotion;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }
    }

    public class MeshRenderer : Component
    {
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        public bool receiveShadows = true;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public class Texture : Object { }

    /// <summary>
    /// Sprite can be made with new here, while Unity's Sprite has no public constructor and is made
    /// by Sprite.Create.
    /// </summary>
    public class Sprite : Object { }

    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public Texture mainTexture;

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0; }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() { Debug.Log("AudioSource " + name + " plays " + (clip ? clip.name : "nothing")); }
    }

    public class CanvasGroup : Component
    {
        public bool blocksRaycasts = true;
    }

    // The editor's scene view: what is drawn is written to the log.
    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius) { Debug.Log("Gizmos sphere at " + center + " radius " + radius); }
        public static void DrawLine(Vector3 from, Vector3 to) { Debug.Log("Gizmos line " + from + " to " + to); }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
}
