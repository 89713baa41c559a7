// Stand-in for the Unity engine's animation, particles, cameras, lights, renderers and inspector
// attributes. Nothing is drawn: each keeps the state the scripts set, for the host to read.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private string state;
        private string trigger;

        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;

        public void SetTrigger(string name) => trigger = name;

        /// <summary>
        /// GetBool here answers whether name is the last trigger set, and that trigger never
        /// clears; in Unity GetBool reads a bool parameter, and triggers are consumed by
        /// transitions.
        /// </summary>
        public bool GetBool(string name) => trigger == name;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) => state == name;
    }

    /// <summary>Interpolates linearly between its keys, clamped at both ends.</summary>
    public class AnimationCurve
    {
        private float[] times = { 0f };
        private float[] values = { 0f };

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve { times = new[] { timeStart, timeEnd }, values = new[] { valueStart, valueEnd } };

        public float Evaluate(float time)
        {
            if (time <= times[0]) return values[0];
            for (int i = 1; i < times.Length; i++)
                if (time <= times[i])
                    return Mathf.Lerp(values[i - 1], values[i], (time - times[i - 1]) / (times[i] - times[i - 1]));
            return values[values.Length - 1];
        }
    }

    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }

        /// <summary>
        /// particleCount here only grows with each Emit; in Unity particles die at the end of their
        /// lifetime and the count falls again.
        /// </summary>
        public void Emit(int count) => particleCount += count;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The first active, enabled camera tagged MainCamera.</summary>
        public static Camera main =>
            Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
    }

    public class Light : Behaviour { }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class CanvasGroup : Behaviour
    {
        private float alphaValue = 1f;

        public float alpha { get => alphaValue; set => alphaValue = Mathf.Clamp01(value); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
