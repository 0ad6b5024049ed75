// Stand-in for the Unity engine's physics and camera: a Collider is an axis-aligned box of `size`
// around its transform; Rigidbody moves its transform; Physics.Raycast hits those boxes, nearest
// first; Camera maps screen pixels onto the world around its position at a fixed scale
// (orthographicSize, as an orthographic camera), its ray pointing forward.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum CollisionDetectionMode { Discrete, Continuous }

    public class Collider : Component
    {
        public Vector3 size = Vector3.one;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Math.Abs(d.x) * 2f <= Math.Abs(size.x) + Math.Abs(other.size.x)
                && Math.Abs(d.y) * 2f <= Math.Abs(size.y) + Math.Abs(other.size.y)
                && Math.Abs(d.z) * 2f <= Math.Abs(size.z) + Math.Abs(other.size.z);
        }

        // Distance along the ray to the box, or -1 when the ray misses it.
        internal float Hit(Ray ray)
        {
            Vector3 center = transform.position;
            float near = 0f, far = float.MaxValue;
            float[] origin = { ray.origin.x - center.x, ray.origin.y - center.y, ray.origin.z - center.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] half = { Math.Abs(size.x) / 2f, Math.Abs(size.y) / 2f, Math.Abs(size.z) / 2f };
            for (int axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(direction[axis]) < 1e-9f)
                {
                    if (Math.Abs(origin[axis]) > half[axis])
                        return -1f;
                    continue;
                }
                float t1 = (-half[axis] - origin[axis]) / direction[axis];
                float t2 = (half[axis] - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                    return -1f;
            }
            return near;
        }
    }

    // Stands on a flat ground at y = 0.
    public class CharacterController : Collider
    {
        public bool isGrounded => transform.position.y <= 0f;

        public void Move(Vector3 motion)
        {
            Vector3 next = transform.position + motion;
            if (next.y < 0f)
                next.y = 0f;
            transform.position = next;
        }
    }

    public class Rigidbody : Component
    {
        bool sleeping;

        public CollisionDetectionMode collisionDetectionMode { get; set; }

        public void MovePosition(Vector3 position) => transform.position = position;
        public void WakeUp() => sleeping = false;
        public void Sleep() => sleeping = true;
        public bool IsSleeping() => sleeping;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            Ray ray = new Ray(origin, direction);
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (Collider collider in Engine.Colliders())
            {
                float distance = collider.Hit(ray);
                if (distance >= 0f && distance <= maxDistance && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = collider, distance = distance, point = ray.origin + ray.direction * distance };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Color backgroundColor;
        // The last image the camera showed, after its image effects.
        public RenderTexture image { get; internal set; }

        // The enabled camera on the first active object tagged "MainCamera".
        public static Camera main => Engine.objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null && camera.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
            return transform.position + transform.rotation * offset;
        }

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
    }
}
