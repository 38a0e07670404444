/*
 * Stand-in for the Unity engine: plain 2D physics. Bodies gain gravity and move by their velocity
 * after each frame's FixedUpdates; no contacts are detected: the host builds a Collision2D or
 * passes the other Collider2D and sends the message itself.
 */
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public static class Physics
    {
        public static Vector3 gravity => new Vector3(0, -9.81f, 0);
    }

    public class PhysicsMaterial2D : Object { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;
        public bool isKinematic;
        public Vector2 centerOfMass;

        /// <summary>Its transform's x and y.</summary>
        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity = velocity + force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);
        }

        /// <summary>
        /// The position is ignored, so no turning results, unlike Unity, which also applies torque
        /// when the point is off the centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForce(force); }

        /// <summary>
        /// These moves happen at once, where Unity applies MovePosition and MoveRotation during the
        /// next physics step.
        /// </summary>
        public void MovePosition(Vector2 position) { this.position = position; }

        public void MoveRotation(float angle) { transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle)); }

        internal void Simulate(float dt)
        {
            if (isKinematic)
                return;
            velocity = velocity + (Vector2)Physics.gravity * gravityScale * dt;
            position = position + velocity * dt;
        }
    }

    public class Collider2D : Behaviour
    {
        protected virtual Vector2 Size => new Vector2(0, 0);
        public Bounds bounds => new Bounds(transform.position, Size);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        protected override Vector2 Size => size;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        protected override Vector2 Size => new Vector2(radius * 2, radius * 2);
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    /// <summary>Built by the host for a contact with otherCollider.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D otherCollider, params Vector2[] contactPoints)
        {
            collider = otherCollider;
            contacts = contactPoints.Select(p => new ContactPoint2D { point = p }).ToArray();
        }

        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public ContactPoint2D[] contacts { get; }
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
    }

    public class HingeJoint2D : Behaviour
    {
        public JointMotor2D motor { get; set; }
    }
}
