// Stand-in for the Unity engine (UnityEngine): colliders, renderers and the camera as boxes, with no physics
// engine and no renderer. A collider's or renderer's bounds are its object's world position and a size set on it.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 size;
        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class MeshCollider : Collider
    {
    }

    public class Renderer : Component
    {
        public Material material;
        public Vector3 size;
        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    // Looks straight down: screen point (x, y) is the ground point (camera x + x, camera z + y) seen from above.
    public class Camera : Behaviour
    {
        public static Camera main =>
            Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3(pos.x, 0, pos.y), Vector3.down);
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest active collider in the layer mask whose bounds the ray crosses.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            hitInfo = default;
            foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0))
            foreach (var collider in o.components.OfType<Collider>())
            {
                if (collider.bounds.IntersectRay(ray, out var distance) && distance <= maxDistance)
                {
                    maxDistance = distance;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, collider = collider };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public struct LayerMask
    {
        // Unity's own layers, then this project's user layer (its Tags and Layers settings).
        private static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "Terrain" };
        public int value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static int NameToLayer(string layerName) => Array.IndexOf(Names, layerName);
        public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << NameToLayer(n));
    }
}
