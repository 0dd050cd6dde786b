// Stand-in for the Unity engine: materials, shaders, textures, meshes, renderers, lights, lightmaps, fonts, audio and particles. Nothing is drawn; each object holds what is set on it and read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7 }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
    public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1 }
    public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        // Every name resolves to one shared Shader object of that name.
        public static Shader Find(string name)
        {
            Shader shader;
            // Unity returns null for a name no shader answers to, but here any name makes and
            // keeps a new Shader, so the result is never null.
            if (!s_Shaders.TryGetValue(name, out shader)) s_Shaders[name] = shader = new Shader { name = name };
            return shader;
        }

        /// <summary>
        /// Drops the value, while Unity stores it as a global shader property.
        /// </summary>
        public static void SetGlobalFloat(string name, float value) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector4> m_Vectors = new Dictionary<string, Vector4>();
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        public Shader shader { get; set; }

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }

        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
            m_Vectors = new Dictionary<string, Vector4>(source.m_Vectors);
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Textures = new Dictionary<string, Texture>(source.m_Textures);
        }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

        public void SetColor(string name, Color value) { m_Colors[name] = value; }
        public Color GetColor(string name) { Color v; m_Colors.TryGetValue(name, out v); return v; }
        public void SetVector(string name, Vector4 value) { m_Vectors[name] = value; }
        public Vector4 GetVector(string name) { Vector4 v; m_Vectors.TryGetValue(name, out v); return v; }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public float GetFloat(string name) { float v; m_Floats.TryGetValue(name, out v); return v; }
        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public Texture GetTexture(string name) { Texture v; m_Textures.TryGetValue(name, out v); return v; }
        /// <summary>
        /// These two store nothing, while Unity keeps the scale for GetTextureScale and the keyword
        /// for IsKeywordEnabled.
        /// </summary>
        public void SetTextureScale(string name, Vector2 value) { }
        public void EnableKeyword(string keyword) { }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public int anisoLevel { get; set; }
    }

    public class Texture2D : Texture
    {
        public byte[] imageData;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // Keeps the encoded bytes; the image is not decoded.
        public bool LoadImage(byte[] data)
        {
            // Width and height stay as constructed and any non-empty array gives true, while Unity
            // decodes PNG or JPG data, resizes the texture to it and returns false when decoding
            // fails.
            imageData = data;
            return data != null && data.Length > 0;
        }
    }

    public class RenderTexture : Texture
    {
        public int depth;
        public RenderTextureFormat format;
        public bool autoGenerateMips { get; set; } = true;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }
    }

    public class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];

        public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])value.Clone(); } }
        /// <summary>
        /// Unlike vertices, triangles and colors hand out and keep the caller's array itself, while
        /// Unity copies it on both get and set.
        /// </summary>
        public int[] triangles { get; set; } = new int[0];
        public Color[] colors { get; set; } = new Color[0];
        public Bounds bounds { get; set; }

        public void MarkDynamic() { }

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
            Vector3 min = m_Vertices[0], max = m_Vertices[0];
            foreach (Vector3 v in m_Vertices)
            {
                min = new Vector3(Mathf.Min(min.x, v.x), Mathf.Min(min.y, v.y), Mathf.Min(min.z, v.z));
                max = new Vector3(Mathf.Max(max.x, v.x), Mathf.Max(max.y, v.y), Mathf.Max(max.z, v.z));
            }
            bounds = new Bounds((min + max) * 0.5f, max - min);
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// Returns the shared mesh itself, while Unity's first read of mesh assigns and returns a
        /// copy.
        /// </summary>
        public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        // Materials this renderer copied for itself, as Unity does on the first read of material/materials.
        readonly HashSet<Material> m_Own = new HashSet<Material>();

        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);

        // Bounds in the object's own space (Unity 2021.2+ lets them be set); world bounds follow the transform,
        // ignoring its rotation.
        public Bounds localBounds { get; set; }

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 size = localBounds.size;
                return new Bounds(transform.TransformPoint(localBounds.center),
                    new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)));
            }
        }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }

        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); } }

        public Material material
        {
            get { if (m_Materials.Length == 0) return null; Own(0); return m_Materials[0]; }
            set { sharedMaterial = value; }
        }

        // A copy of the array; it must be assigned back for changes of its slots to take effect.
        public Material[] materials
        {
            get { for (int i = 0; i < m_Materials.Length; i++) Own(i); return (Material[])m_Materials.Clone(); }
            set { m_Materials = (Material[])value.Clone(); }
        }

        void Own(int i)
        {
            Material m = m_Materials[i];
            if (m == null || m_Own.Contains(m)) return;
            m = new Material(m) { name = m.name + " (Instance)" };
            m_Own.Add(m);
            m_Materials[i] = m;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> m_Positions = new List<Vector3>();

        public int positionCount
        {
            get { return m_Positions.Count; }
            set { while (m_Positions.Count < value) m_Positions.Add(Vector3.zero); if (m_Positions.Count > value) m_Positions.RemoveRange(value, m_Positions.Count - value); }
        }

        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public class LightmapData
    {
        public Texture2D lightmapColor { get; set; }
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightmapsMode lightmapsMode { get; set; }
        public static ColorSpace bakedColorSpace { get; set; }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>
        /// Merges nothing, while Unity combines the objects' meshes.
        /// </summary>
        public static void Combine(GameObject[] gos, GameObject staticBatchRoot) { }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Always true here, while Unity answers for the device it runs on.
        /// </summary>
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
    }

    public struct CharacterInfo
    {
        public int index;
        public Rect uv;
    }

    public class Font : Object
    {
        public CharacterInfo[] characterInfo = new CharacterInfo[0];

        public bool GetCharacterInfo(char ch, out CharacterInfo info)
        {
            foreach (CharacterInfo c in characterInfo)
                if (c.index == ch) { info = c; return true; }
            info = default(CharacterInfo);
            return false;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true from then on, while Unity's turns false again when playback ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; } = true;
    }
}
