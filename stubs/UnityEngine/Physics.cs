// A stand-in for the Unity engine: 2D physics is not simulated. Bodies keep what is set, colliders
// are boxes that rays can meet, and the host sends the trigger and collision messages. See README.md.
using System.Linq;

namespace UnityEngine
{
    /// <summary>Keeps velocity and gravityScale as set; nothing falls or moves by itself.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public void AddForce(Vector2 force) => velocity = velocity + force * Time.deltaTime;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;
    }

    /// <summary>What the host hands to OnCollisionEnter2D: the other object.</summary>
    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled BoxCollider2D of an active object that the ray meets within distance;
        /// a ray that starts inside a box hits it.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            RaycastHit2D nearest = default;
            float nearestDistance = float.MaxValue;
            float length = ((Vector3)direction).magnitude;
            foreach (BoxCollider2D box in PlayerLoop.ActiveComponents().OfType<BoxCollider2D>().Where(b => b.enabled))
            {
                Vector2 centre = (Vector2)box.transform.position + box.offset;
                float enter = 0f, leave = distance;
                if (Slab(origin.x, direction.x / length, centre.x, box.size.x / 2f, ref enter, ref leave)
                    && Slab(origin.y, direction.y / length, centre.y, box.size.y / 2f, ref enter, ref leave)
                    && enter < nearestDistance)
                {
                    nearestDistance = enter;
                    nearest.collider = box;
                }
            }
            return nearest;
        }

        /// <summary>Narrows the part of the ray [enter, leave] that lies within the box along one axis.</summary>
        static bool Slab(float start, float step, float centre, float half, ref float enter, ref float leave)
        {
            if (step == 0f) return System.Math.Abs(start - centre) <= half;
            float a = (centre - half - start) / step, b = (centre + half - start) / step;
            enter = System.Math.Max(enter, System.Math.Min(a, b));
            leave = System.Math.Min(leave, System.Math.Max(a, b));
            return enter <= leave;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 left => new Vector2(-1f, 0f);
        public static Vector2 right => new Vector2(1f, 0f);
        public static Vector2 down => new Vector2(0f, -1f);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        public static float Distance(Vector2 a, Vector2 b) => ((Vector3)a - b).magnitude;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        /// <summary>Moves current toward target by at most maxDistanceDelta, never past it.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            return distance <= maxDistanceDelta || distance == 0f ? target : current + toTarget * (maxDistanceDelta / distance);
        }
    }
}
