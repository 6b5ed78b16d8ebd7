// Stand-in for the game engine's assets and rendering, audio, animation and physics components:
// plain holders of their values. Nothing is drawn or played.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(byte[] data) { this.data = data; }
        public byte[] bytes { get { return data; } }
        public string text { get { return Encoding.UTF8.GetString(data); } }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        // Rows from the bottom up, as the engine counts them.
        Color32[] pixels = new Color32[0];

        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color32[width * height]; }

        internal Texture2D(int width, int height, Color32[] pixels) : this(width, height) { this.pixels = pixels; }

        /// <summary>
        /// The pixel at x, y (0, 0 is the bottom left), clamped to the texture.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            if (pixels.Length == 0) return Color.clear;
            x = Mathf.Clamp(x, 0, width - 1);
            y = Mathf.Clamp(y, 0, height - 1);
            return pixels[y * width + x];
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Sprite : Object { }
    public class Mesh : Object { }
    public class AudioClip : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader, unlike Unity, which gives null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        /// <summary>
        /// Copies only shader, color and mainTexture, so offsets, scales and renderQueue keep their
        /// defaults, unlike Unity, which copies every property.
        /// </summary>
        public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; } = -1;
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        public Vector2 GetTextureOffset(string name) { Vector2 v; return offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureScale(string name) { Vector2 v; return scales.TryGetValue(name, out v) ? v : Vector2.one; }
        public void SetTextureScale(string name, Vector2 value) { scales[name] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        /// <summary>
        /// This is the same object as material, unlike Unity, where reading material gives the
        /// renderer its own copy.
        /// </summary>
        public Material sharedMaterial { get { return material; } set { material = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        /// <summary>
        /// There are two positions only, with no positionCount, so an index past 1 throws.
        /// </summary>
        readonly Vector3[] positions = new Vector3[2];
        public Vector3 GetPosition(int index) { return positions[index]; }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Collider collider { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        // Nothing is hit: the scene has no physical shapes.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default(RaycastHit);
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(ray, out hit, maxDistance); }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            int index = names.IndexOf(layerName);
            if (index >= 0) return index;
            // An unknown name is added and gets the next index, unlike Unity, which gives -1.
            names.Add(layerName);
            return names.Count - 1;
        }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        static Camera mainCamera;

        /// <summary>
        /// The camera tagged MainCamera, else the first one made.
        /// </summary>
        public static Camera main
        {
            get
            {
                if (mainCamera && mainCamera.gameObject.activeInHierarchy) return mainCamera;
                var tagged = GameObject.FindWithTag("MainCamera");
                // With no camera tagged MainCamera any camera is used, where Unity gives null.
                mainCamera = tagged != null ? tagged.GetComponent<Camera>() : Object.FindObjectOfType<Camera>();
                return mainCamera;
            }
        }

        // Serialized, so that Instantiate copies the view of a camera in a prefab.
        [SerializeField] float m_fieldOfView = 60f, m_orthographicSize = 5f;
        [SerializeField] bool m_orthographic;
        public float fieldOfView { get { return m_fieldOfView; } set { m_fieldOfView = value; } }
        public float orthographicSize { get { return m_orthographicSize; } set { m_orthographicSize = value; } }
        public bool orthographic { get { return m_orthographic; } set { m_orthographic = value; } }
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public RenderTexture targetTexture { get; set; }

        /// <summary>
        /// Viewport (0..1) to a ray from the camera: a perspective camera looking along its forward.
        /// </summary>
        public Ray ViewportPointToRay(Vector3 p)
        {
            if (orthographic)
            {
                float h = orthographicSize, w = h * Screen.width / Screen.height;
                Vector3 origin = transform.TransformPoint(new Vector3((p.x - 0.5f) * 2f * w, (p.y - 0.5f) * 2f * h, 0));
                return new Ray(origin, transform.forward);
            }
            float tan = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float aspect = (float)Screen.width / Screen.height;
            Vector3 dir = new Vector3((p.x - 0.5f) * 2f * tan * aspect, (p.y - 0.5f) * 2f * tan, 1f);
            // The ray starts at the camera's position, not on the near clip plane as in Unity,
            // though its direction is the same.
            return new Ray(transform.position, transform.TransformDirection(dir));
        }

        public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z)); }

        /// <summary>
        /// A world point to screen pixels, z being its depth in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float aspect = (float)Screen.width / Screen.height;
            float vx, vy;
            if (orthographic)
            {
                vx = local.x / (2f * orthographicSize * aspect) + 0.5f;
                vy = local.y / (2f * orthographicSize) + 0.5f;
            }
            else
            {
                float tan = Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
                vx = local.x / (local.z * tan * aspect) / 2f + 0.5f;
                vy = local.y / (local.z * tan) / 2f + 0.5f;
            }
            return new Vector3(vx * Screen.width, vy * Screen.height, local.z);
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public string clipName { get; private set; }
        public bool Play() { isPlaying = true; return true; }
        /// <summary>
        /// Any name plays and true is returned, unlike Unity, which returns false for a clip it
        /// does not have.
        /// </summary>
        public bool Play(string animation) { clipName = animation; isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
        public void Rewind() { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, since nothing plays to an end, and PlayOneShot does
        /// nothing.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }

    public static class Graphics
    {
        /// <summary>
        /// Both overloads are empty, so dest keeps its contents.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
}
