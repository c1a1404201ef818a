// Stand-in for Unity's rendering types (Unity is not available here; there is no renderer): they hold
// their state (sprite, color, enabled, size) so that a run can print it and a test can read it.
// Art is a blank placeholder.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture2D : Texture { }

    public class RenderTexture : Texture { }

    public class Material : Object
    {
        public Color color = Color.white;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public int sortingOrder;
        public string sortingLayerName = "Default";

        /// <summary>
        /// Built from the transform's position and its absolute lossy scale, with zero depth,
        /// whatever the sprite; Unity derives a renderer's bounds from what it draws.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, lossyExtent()); } }

        Vector3 lossyExtent()
        {
            Vector3 s = transform.lossyScale;
            return new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), 0f);
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public static class Graphics
    {
        /// <summary>
        /// Both overloads do nothing, so the destination keeps its contents; Unity draws the source
        /// into it through the material's shader.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
    }

    public class Texture : Object { }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.SceneObjects())
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        /// <summary>A screen point (pixels, origin bottom left) in world space, for an orthographic camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Ignores the camera's rotation and its orthographic flag, so the result is right only
            // for an unrotated orthographic camera; Unity handles both.
            float unit = orthographicSize * 2f / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, position.z);
        }

        /// <summary>A world point on the screen, in pixels.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float unit = orthographicSize * 2f / Screen.height;
            Vector3 c = transform.position;
            return new Vector3((position.x - c.x) / unit + Screen.width / 2f, (position.y - c.y) / unit + Screen.height / 2f, position.z - c.z);
        }
    }

    public struct Plane
    {
        public Vector3 normal;
        public float distance;

        public Plane(Vector3 inNormal, float d) { normal = inNormal; distance = d; }
    }

    public static class GeometryUtility
    {
        /// <summary>The four side planes of an orthographic camera's view, facing inwards.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Vector3 c = camera.transform.position;
            float h = camera.orthographicSize, w = h * camera.aspect;
            return new[]
            {
                new Plane(Vector3.right, -(c.x - w)),
                new Plane(Vector3.left, c.x + w),
                new Plane(Vector3.up, -(c.y - h)),
                new Plane(Vector3.down, c.y + h),
            };
        }

        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane p in planes)
            {
                Vector3 e = bounds.extents;
                float reach = System.Math.Abs(p.normal.x) * e.x + System.Math.Abs(p.normal.y) * e.y + System.Math.Abs(p.normal.z) * e.z;
                if (Vector3.Dot(p.normal, bounds.center) + p.distance + reach < 0f) return false;
            }
            return true;
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public class Canvas : Behaviour { }
}
