// Stand-in for the Unity engine: materials, renderers, cameras, lights, text meshes, particles,
// colliders and rigidbodies. Nothing is drawn or simulated; each keeps the plain state it is given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture2D : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Texture2D mainTexture;

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Color GetColor(string name) => colors.TryGetValue(name, out Color c) ? c : default;
        public void SetColor(string name, Color value) => colors[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float f) ? f : 0f;
        public void SetFloat(string name, float value) => floats[name] = value;

        internal Material Copy()
        {
            var copy = new Material { mainTexture = mainTexture };
            foreach (var c in colors) copy.colors[c.Key] = c.Value;
            foreach (var f in floats) copy.floats[f.Key] = f.Value;
            return copy;
        }

        public override string ToString() => string.Join(", ", colors.Select(c => c.Key + " " + c.Value)
            .Concat(floats.Select(f => f.Key + " " + f.Value)).Append("mainTexture " + (mainTexture == null ? "none" : mainTexture.name)));
    }

    public class Renderer : Behaviour
    {
        /// <summary>
        /// On first access this renderer gets a new empty Material with no colors, floats or
        /// texture; Unity instead hands out a copy of the renderer's shared material.
        /// </summary>
        Material own;
        /// <summary>This renderer's own material.</summary>
        public Material material => own ??= new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.own = own?.Copy();
            return copy;
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The field of view and screen size are fixed here, while Unity uses the camera's own
        /// fieldOfView and the real screen size.
        /// </summary>
        const float fieldOfView = 60f, screenWidth = 1280f, screenHeight = 720f;

        /// <summary>A plain perspective from this camera's transform; z is the depth in front of it.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float halfHeight = p.z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfWidth = halfHeight * screenWidth / screenHeight;
            var local = new Vector3((p.x / screenWidth * 2 - 1) * halfWidth, (p.y / screenHeight * 2 - 1) * halfHeight, p.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class ParticleSystem : Component
    {
        /// <summary>How many particles were emitted by Emit.</summary>
        public int emitted;
        float rate;

        public EmissionModule emission => new EmissionModule(this);

        public void Emit(int count) => emitted += count;

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public MinMaxCurve rateOverTime
            {
                get => new MinMaxCurve(system.rate);
                set => system.rate = value.constant;
            }

            public override string ToString() => "rateOverTime " + system.rate;
        }

        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
        }
    }
}
