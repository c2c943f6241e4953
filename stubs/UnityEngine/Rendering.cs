// Stand-in for Unity 4's engine API: cameras, lights, renderers, materials, textures, meshes and particles (nothing is drawn).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        public Rect rect { get; set; }
        public float fieldOfView { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; }
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
        public int cullingMask { get; set; }

        public Camera()
        {
            rect = new Rect(0f, 0f, 1f, 1f);
            fieldOfView = 60f;
            orthographicSize = 5f;
            nearClipPlane = 0.3f;
            farClipPlane = 1000f;
            cullingMask = -1;
        }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.LiveObjects())
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // The camera being rendered; nothing is rendered here.
        public static Camera current { get { return null; } }

        public Rect pixelRect
        {
            get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
        }
        public float aspect { get { Rect r = pixelRect; return r.height > 0f ? r.width / r.height : 1f; } }

        // Half the view's height and width at distance 1 (perspective) or in units (orthographic).
        void HalfSize(out float hw, out float hh)
        {
            hh = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            hw = hh * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            float hw, hh;
            HalfSize(out hw, out hh);
            float depthScale = orthographic ? 1f : local.z;
            if (depthScale == 0f) depthScale = 1e-6f;
            return new Vector3(local.x / (depthScale * hw) * 0.5f + 0.5f, local.y / (depthScale * hh) * 0.5f + 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float hw, hh;
            HalfSize(out hw, out hh);
            float depthScale = orthographic ? 1f : position.z;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * hw * depthScale, (position.y - 0.5f) * 2f * hh * depthScale, position.z);
            Transform t = transform;
            return t.position + t.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            Rect r = pixelRect;
            return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }

    public partial class Light : Behaviour
    {
        public LightType type { get; set; }
        public Color color { get; set; }
        public float intensity { get; set; }
        public float range { get; set; }
        public float spotAngle { get; set; }
        public int cullingMask { get; set; }

        public Light()
        {
            type = LightType.Point;
            color = Color.white;
            intensity = 1f;
            range = 10f;
            spotAngle = 30f;
            cullingMask = -1;
        }
    }

    public enum LightType
    {
        Spot = 0,
        Directional = 1,
        Point = 2,
    }

    public partial class LensFlare : Behaviour
    {
        public Color color { get; set; }
        public float brightness { get; set; }
    }

    public partial class Projector : Behaviour
    {
        public float nearClipPlane { get; set; }
        public float farClipPlane { get; set; }
        public float fieldOfView { get; set; }
        public float aspectRatio { get; set; }
        public float orthographicSize { get; set; }

        public Projector() { nearClipPlane = 0.1f; farClipPlane = 100f; fieldOfView = 60f; aspectRatio = 1f; orthographicSize = 10f; }
    }

    public partial class Renderer : Component
    {
        Material[] m_Materials;
        [NonSerialized] bool m_Instanced;

        public int lightmapIndex { get; set; }

        // Layouts carry no materials, so each renderer starts with one of its own, as an imported model's would.
        public Renderer()
        {
            lightmapIndex = -1;
            Material m = new Material(Shader.Find("Diffuse"));
            m.name = "Default-Diffuse";
            m_Materials = new Material[] { m };
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }

        // Reading material gives this renderer its own copies of the shared materials, as Unity does.
        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { sharedMaterial = value; m_Instanced = true; }
        }

        void Instance()
        {
            if (m_Instanced) return;
            m_Instanced = true;
            for (int i = 0; i < m_Materials.Length; i++)
            {
                if (m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]);
            }
        }
    }

    public partial class MeshRenderer : Renderer
    {
    }

    public sealed partial class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; } }

        internal override Object CloneAsset()
        {
            Mesh m = (Mesh)base.CloneAsset();
            m.m_Vertices = (Vector3[])m_Vertices.Clone();
            return m;
        }
    }

    public partial class Material : Object
    {
        Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        public Shader shader { get; set; }

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            m_Properties = new Dictionary<string, object>(source.m_Properties);
        }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        T Get<T>(string name, T def)
        {
            object v;
            return m_Properties.TryGetValue(name, out v) && v is T ? (T)v : def;
        }

        public void SetFloat(string propertyName, float value) { m_Properties[propertyName] = value; }
        public void SetTexture(string propertyName, Texture texture) { m_Properties[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }

        internal override Object CloneAsset()
        {
            Material m = new Material(this);
            return m;
        }
    }

    public sealed partial class Shader : Object
    {
        static Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        public static int globalMaximumLOD { get; set; }

        /// <summary>
        /// Any name gives a shader: one is created on the first request and the same object comes
        /// back for later requests with that name. Unity returns null for a name that matches no
        /// shader.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s;
            if (!s_Shaders.TryGetValue(name, out s))
            {
                s = new Shader();
                s.name = name;
                s_Shaders[name] = s;
            }
            return s;
        }
    }

    public partial class Texture : Object
    {
    }

    public sealed partial class Texture2D : Texture
    {
        internal Texture2D() { }
    }

    public sealed partial class Cubemap : Texture
    {
        internal Cubemap() { }
    }

    public sealed partial class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
    }

    public sealed partial class LightmapSettings : Object
    {
        public static LightmapData[] lightmaps { get; set; }
    }

    public sealed partial class RenderSettings : Object
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; }
        public static Color fogColor { get; set; }
        public static float fogDensity { get; set; }
    }

    public enum FogMode
    {
        Exponential = 2,
    }

    public sealed partial class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Draws nothing in this stub; in Unity it draws a solid sphere in the current
        /// Gizmos.color.
        /// </summary>
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    // Particles are not simulated: a system counts as alive while it plays.
    public sealed partial class ParticleSystem : Component
    {
        [NonSerialized] bool m_Playing;
        [NonSerialized] double m_StartTime;

        public bool loop { get; set; }
        public float duration { get; set; }
        public bool playOnAwake { get; set; }
        public float startLifetime { get; set; }
        public float startSize { get; set; }
        public Color startColor { get; set; }
        public bool enableEmission { get; set; }

        public ParticleSystem()
        {
            loop = true;
            duration = 5f;
            playOnAwake = true;
            startLifetime = 5f;
            startSize = 1f;
            startColor = Color.white;
            enableEmission = true;
        }

        internal override void EngineAwake()
        {
            if (playOnAwake) Play(false);
        }

        double Now { get { return Time.s_Time; } }

        bool Running { get { return m_Playing && (loop || Now - m_StartTime < duration); } }

        public void Play(bool withChildren)
        {
            if (!m_Playing) m_StartTime = Now;
            m_Playing = true;
            if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
        }

        /// <summary>
        /// The answer comes only from the clock. For example, a system with loop off, duration 5
        /// and startLifetime 5 that was played when Time.s_Time was 2 runs until 7 and counts as
        /// alive until 12, whether or not it emitted anything. Unity's answer depends on the
        /// particles that are actually left.
        /// </summary>
        public bool IsAlive(bool withChildren)
        {
            bool alive = Running
                || (m_Playing && Now < m_StartTime + duration + startLifetime);
            if (!alive && withChildren)
            {
                foreach (ParticleSystem p in Children()) if (p.IsAlive(false)) return true;
            }
            return alive;
        }

        IEnumerable<ParticleSystem> Children()
        {
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true))
            {
                if (!ReferenceEquals(p, this)) yield return p;
            }
        }
    }

    public sealed partial class ParticleSystemRenderer : Renderer
    {
        public Mesh mesh { get; set; }
    }
}
