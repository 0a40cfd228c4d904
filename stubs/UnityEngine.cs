// Stand-in for the Unity engine, which does not run here: only the members src/ and example/ call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        /// <summary>
        /// A zero vector gives NaN components here, whereas Unity returns the zero vector.
        /// </summary>
        public Vector3 normalized => N.Vector3.Normalize(this);
        public static Vector3 operator +(Vector3 a, Vector3 b) => N.Vector3.Add(a, b);
        public static Vector3 operator -(Vector3 a, Vector3 b) => N.Vector3.Subtract(a, b);
        public static Vector3 operator *(Vector3 v, float f) => N.Vector3.Multiply(v, f);
        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => string.Create(CultureInfo.InvariantCulture, $"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        private const float Deg = MathF.PI / 180;
        private N.Quaternion q;
        public static Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg);
        public static Quaternion LookRotation(Vector3 forward) => N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -(N.Vector3)forward, N.Vector3.UnitY));
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Lerp(a, b, Math.Clamp(t, 0, 1));
        public static Quaternion operator *(Quaternion a, Quaternion b) => N.Quaternion.Multiply(a, b);
        public static Vector3 operator *(Quaternion r, Vector3 v) => N.Vector3.Transform(v, r.q);
        public static implicit operator N.Quaternion(Quaternion r) => r.q;
        public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { q = q };
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = N.Quaternion.Identity;
        public Quaternion localRotation => rotation; // nothing here has a parent
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }

    public class GameObject
    {
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake here; this stub calls no event methods, so callers invoke Start
            // themselves.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        internal GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Quaternion rotation => transform.rotation;
        public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;
        /// <summary>
        /// The velocity changes at once, whereas Unity applies the force at its next physics step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
        // Mass 1, no gravity, no drag; the example steps it after each FixedUpdate.
        public void Step() => transform.position += velocity * Time.fixedDeltaTime;
    }

    public static class Time { public static float fixedDeltaTime = 0.02f; }
    public static class Screen { public static int width = 1920, height = 1080; }
    public static class Input { public static Vector3 mousePosition; } // no mouse here
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
}
