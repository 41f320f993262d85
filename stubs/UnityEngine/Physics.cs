// Plain stand-in for the Unity engine's camera, raycasts, colliders and renderers. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public static Camera main => Engine.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == "MainCamera")?.GetComponent<Camera>();

        // A plain mapping: screen (x, y) looks straight down at world (camera x + x, camera z + y).
        public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(transform.position.x + position.x, transform.position.y, transform.position.z + position.y), new Vector3(0, -1, 0));
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        /// <summary>
        /// A layerMask of -1 also hits layer 2. Unity's default skips the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (var go in Engine.objects.Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0))
                foreach (var c in go.components.OfType<Collider>())
                    if (c.Hit(ray, out float distance) && distance <= nearest)
                    {
                        nearest = distance;
                        hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, collider = c };
                    }
            return hitInfo.collider != null;
        }
    }

    public abstract class Collider : Component
    {
        // Distance along the ray to where it enters; the ray's [enter, leave] span is narrowed per axis.
        internal abstract bool Hit(Ray ray, out float distance);

        internal static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float leave)
        {
            if (MathF.Abs(direction) < 1e-6f)
                return origin >= min && origin <= max;
            float a = (min - origin) / direction, b = (max - origin) / direction;
            enter = MathF.Max(enter, MathF.Min(a, b));
            leave = MathF.Min(leave, MathF.Max(a, b));
            return enter <= leave;
        }
    }

    // Upright, centred on its object.
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;

        internal override bool Hit(Ray ray, out float distance)
        {
            float enter = 0, leave = float.MaxValue;
            Vector3 o = ray.origin - transform.position, d = ray.direction;
            float a = d.x * d.x + d.z * d.z, b = 2 * (o.x * d.x + o.z * d.z), c = o.x * o.x + o.z * o.z - radius * radius;
            bool hit = Slab(o.y, d.y, -height / 2, height / 2, ref enter, ref leave);
            if (a < 1e-6f)
                hit &= c <= 0;
            else
            {
                float discriminant = b * b - 4 * a * c, root = MathF.Sqrt(discriminant);
                hit &= discriminant >= 0 && Slab(0, 1, (-b - root) / (2 * a), (-b + root) / (2 * a), ref enter, ref leave);
            }
            distance = enter;
            return hit;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override bool Hit(Ray ray, out float distance)
        {
            float enter = 0, leave = float.MaxValue;
            Vector3 min = transform.position + center - size * 0.5f, max = min + size;
            bool hit = Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref enter, ref leave) && Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref enter, ref leave) && Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref enter, ref leave);
            distance = enter;
            return hit;
        }
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    // Each renderer gets its own material on first use.
    public class Renderer : Component
    {
        Material own;
        public Material material { get => own ??= new Material(); set => own = value; }
    }
}
