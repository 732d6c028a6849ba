// Stands in for Unity's physics and cameras: box colliders, rays, rigidbodies and the camera's screen ray.
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>
        /// Every collider is a box whose size is its own transform's local scale, axis-aligned,
        /// ignoring rotation and any parent's scale; Unity uses each collider's own shape, size,
        /// rotation and world scale.
        /// </summary>
        Vector3 Half { get { Vector3 s = transform.localScale; return new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)) / 2; } }

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 h = Half + other.Half;
            return System.Math.Abs(d.x) < h.x && System.Math.Abs(d.y) < h.y && System.Math.Abs(d.z) < h.z;
        }

        // The distance along the ray to this box, or NaN where the ray misses it.
        internal float Distance(Ray ray)
        {
            Vector3 min = transform.position - Half, max = transform.position + Half;
            float near = 0, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (System.Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        return float.NaN;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            // As in Unity, a ray that starts inside a box does not hit it.
            return near > 0 && near <= far ? near : float.NaN;
        }
    }

    public class CapsuleCollider : Collider { }

    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;

        /// <summary>
        /// The position is set at once; Unity's MovePosition moves the body during the next physics
        /// step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            // This overload tests every layer (mask -1); Unity's default mask for it leaves out
            // the Ignore Raycast layer.
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, -1);
        }

        // Finds the nearest box along the ray, within the distance and the layer mask.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            Collider hit = Engine.Colliders()
                .Where(c => (layerMask & (1 << c.gameObject.layer)) != 0)
                .Select(c => (collider: c, distance: c.Distance(ray)))
                .Where(h => h.distance <= maxDistance)
                .OrderBy(h => h.distance).FirstOrDefault().collider;
            hitInfo = new RaycastHit { collider = hit };
            return hit != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        // The active, enabled camera tagged "MainCamera".
        public static Camera main
        {
            get { return Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera")).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
        }

        // Casts from the camera through the screen point, as a perspective camera does.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
            float x = (pos.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
            float y = (pos.y / Screen.height * 2 - 1) * tan;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }
    }
}
