// Stand-in for UnityEngine's rendering types: Camera, Renderer, MeshRenderer, SkinnedMeshRenderer, Material,
// Shader, Texture, Texture2D, RenderTexture, Graphics, Font, LayerMask, GUI and GUILayout. Nothing is drawn:
// they keep their state. Camera.main is the enabled camera on an active object tagged "MainCamera".
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4,
    }

    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1,
    }

    public enum RenderTextureFormat
    {
        ARGB32 = 0,
    }

    public sealed class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public int cullingMask = -1;
        public float depth;
        public DepthTextureMode depthTextureMode;
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                foreach (GameObject root in Runtime.s_roots.ToArray())
                {
                    foreach (Camera camera in root.GetComponentsInChildren<Camera>())
                    {
                        if (camera.enabled && camera.gameObject.tag == "MainCamera")
                        {
                            return camera;
                        }
                    }
                }
                return null;
            }
        }

        public void CopyFrom(Camera other)
        {
            clearFlags = other.clearFlags;
            rect = other.rect;
            cullingMask = other.cullingMask;
            depth = other.depth;
            depthTextureMode = other.depthTextureMode;
            fieldOfView = other.fieldOfView;
            orthographicSize = other.orthographicSize;
            targetTexture = other.targetTexture;
        }

        // No scene geometry: the ray starts at the camera and looks along it.
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, transform.forward);
        }
    }

    public class Renderer : Component
    {
        private Material m_material;

        public Material material
        {
            get
            {
                // Unity's first read of material clones the shared material into an instance; this
                // stub makes a blank Material only when none is set, and otherwise hands back the
                // set one itself.
                if (m_material == null)
                {
                    m_material = new Material();
                    m_material.name = name + " (Instance)";
                }
                return m_material;
            }
            set { m_material = value; }
        }

        // One material a renderer: shared and instance are the same object here.
        public Material sharedMaterial
        {
            get { return material; }
            set { m_material = value; }
        }

        public Material[] materials
        {
            get { return new Material[] { material }; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public bool castShadows = true;
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> s_shaders = new Dictionary<string, Shader>();

        internal Shader()
        {
        }

        public static Shader Find(string name)
        {
            Shader shader;
            // An unknown name gives a new shader, cached under that name, where Unity's
            // Shader.Find returns null.
            if (!s_shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                s_shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> m_properties = new Dictionary<string, object>();
        private Shader m_shader;

        internal Material()
        {
        }

        public Material(Shader shader)
        {
            m_shader = shader;
            name = shader == null ? "" : shader.name;
        }

        public Shader shader
        {
            get { return m_shader; }
            set { m_shader = value; }
        }

        public int renderQueue { get; set; }

        public Texture mainTexture
        {
            get
            {
                object value;
                return m_properties.TryGetValue("_MainTex", out value) ? (Texture)value : null;
            }
            set { m_properties["_MainTex"] = value; }
        }

        public Vector2 mainTextureOffset { get; set; }

        public void SetFloat(string propertyName, float value)
        {
            m_properties[propertyName] = value;
        }

        public void SetColor(string propertyName, Color color)
        {
            m_properties[propertyName] = color;
        }

        public void SetTexture(string propertyName, Texture value)
        {
            m_properties[propertyName] = value;
        }
    }

    public class Texture : Object
    {
        internal Texture()
        {
        }

        // Placeholder art has no pixels.
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture
    {
        internal Texture2D()
        {
        }
    }

    public class RenderTexture : Texture
    {
        internal RenderTexture()
        {
        }

        public RenderTextureFormat format { get; set; }

        /// <summary>
        /// Both overloads ignore the size, so width and height stay 0, where Unity returns a
        /// texture of the asked size.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height)
        {
            return new RenderTexture();
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            RenderTexture texture = new RenderTexture();
            texture.format = format;
            return texture;
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
        }
    }

    public static class Graphics
    {
        /// <summary>
        /// Blit copies nothing here, unlike Unity, which draws source into dest.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }
    }

    public class Font : Object
    {
        internal Font()
        {
        }
    }

    public struct LayerMask
    {
        // Unity's built-in layers and the project's own (Character and Terrain as LayerDefault has them, Guide on
        // layer 11 as its camera's culling mask 2048 says; ControlKey is given the free layer 10).
        private static readonly string[] s_layers =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Character", "Terrain", "ControlKey", "Guide",
        };

        public static int NameToLayer(string layerName)
        {
            return string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(s_layers, layerName);
        }
    }

    public static class GUI
    {
        public static Color color { get; set; }
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
        }

        /// <summary>
        /// Always false here, where Unity returns true on the frame the button is clicked.
        /// </summary>
        public static bool Button(string text)
        {
            return false;
        }

        public static void BeginHorizontal()
        {
        }

        public static void EndHorizontal()
        {
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }
    }
}
