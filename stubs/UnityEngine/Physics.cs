// A plain stand-in for Unity's engine, not Unity itself: its vectors, turns and ray casts, only as far
// as the game's scripts in src/ use them.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(Dot(this, this));

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var rest = target - current;
            return rest.magnitude <= maxDistanceDelta ? target : current + rest * (maxDistanceDelta / rest.magnitude);
        }
    }

    /// <summary>Only a turn about up, by its Euler angle y: the scripts turn nothing else.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>Turning +90 degrees takes forward (0,0,1) to (1,0,0), as in Unity.</summary>
        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            double yaw = rotation.eulerAngles.y * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(yaw) + v.z * Math.Sin(yaw)), v.y, (float)(v.z * Math.Cos(yaw) - v.x * Math.Sin(yaw)));
        }
    }

    /// <summary>Nothing is drawn, so a colour is only a name.</summary>
    public struct Color
    {
        public static Color red, green, blue;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest collider that the ray enters within maxDistance; one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var d = direction * (1 / direction.magnitude);
            float nearest = maxDistance;
            foreach (var c in Engine.Colliders()) {
                var toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d);
                float enter = along - (float)Math.Sqrt(c.radius * c.radius - (Vector3.Dot(toCentre, toCentre) - along * along));
                if (toCentre.magnitude > c.radius && enter >= 0 && enter <= nearest) {
                    nearest = enter;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
