// Stand-in for the Unity engine, which can't be had here: only the members that src/ and the start program
// call, written from those callers.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / direction.magnitude);
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class SphereCollider : Component
    {
        public float radius = 0.5f;
    }

    // an orthographic camera that looks along its forward axis; a screen point is in pixels, 0,0 at the
    // bottom left of an 800 x 600 screen, 50 pixels to a unit
    public class Camera : Component
    {
        const float width = 800, height = 600, pixelsPerUnit = 50;

        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 offset = new Vector3((pos.x - width / 2) / pixelsPerUnit, (pos.y - height / 2) / pixelsPerUnit, 0);
            return new Ray(transform.position + transform.rotation * offset, transform.rotation * new Vector3(0, 0, 1));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(local.x * pixelsPerUnit + width / 2, local.y * pixelsPerUnit + height / 2, local.z);
        }
    }

    public static class Physics
    {
        // the nearest active collider in front of the ray, within maxDistance
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (SphereCollider collider in Object.FindObjectsOfType<SphereCollider>())
            {
                Vector3 toCentre = collider.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float across = Vector3.Dot(toCentre, toCentre) - along * along;
                float distance = along - MathF.Sqrt(collider.radius * collider.radius - across);
                if (across <= collider.radius * collider.radius && distance >= 0 && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.transform = collider.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }
}
