// Stand-in for Unity's Rigidbody2D (UnityEngine): plain, in-process; not Unity's code. Moved by Physics2D.Simulate in the fixed step.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        RigidbodyType2D m_BodyType = RigidbodyType2D.Dynamic;
        bool m_Simulated = true;
        float m_Mass = 1F;
        float m_LinearDrag = 0F;
        float m_AngularDrag = 0.05F;
        float m_GravityScale = 1F;
        bool m_FreezeRotation;
        Vector2 m_Velocity;
        float m_AngularVelocity;
        Vector2 m_Force;
        bool m_HasMovePosition;
        Vector2 m_MovePosition;

        public RigidbodyType2D bodyType { get { return m_BodyType; } set { m_BodyType = value; if (value == RigidbodyType2D.Static) { m_Velocity = Vector2.zero; m_AngularVelocity = 0F; } } }
        public bool isKinematic { get { return m_BodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
        public bool simulated { get { return m_Simulated; } set { m_Simulated = value; } }
        public float mass { get { return m_Mass; } set { if (value > 0F) m_Mass = value; } }
        public float drag { get { return m_LinearDrag; } set { m_LinearDrag = Mathf.Max(0F, value); } }
        public float angularDrag { get { return m_AngularDrag; } set { m_AngularDrag = Mathf.Max(0F, value); } }
        public float gravityScale { get { return m_GravityScale; } set { m_GravityScale = value; } }
        public bool freezeRotation { get { return m_FreezeRotation; } set { m_FreezeRotation = value; } }
        public Vector2 velocity { get { return m_Velocity; } set { if (m_BodyType != RigidbodyType2D.Static) m_Velocity = value; } }
        public float angularVelocity { get { return m_AngularVelocity; } set { if (m_BodyType != RigidbodyType2D.Static) m_AngularVelocity = value; } }

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        // Degrees around z.
        public float rotation
        {
            get { return transform.rotation.eulerAngles.z; }
            set { transform.rotation = Quaternion.Euler(0F, 0F, value); }
        }

        // Force: applied over the next step (velocity += force / mass * step). Impulse: velocity += force / mass at once.
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (m_BodyType != RigidbodyType2D.Dynamic) return;
            if (mode == ForceMode2D.Impulse) m_Velocity += force / m_Mass;
            else m_Force += force;
        }

        // Moves the body to the position during the next physics step.
        public void MovePosition(Vector2 position)
        {
            m_HasMovePosition = true;
            m_MovePosition = position;
        }

        // One step of the body: forces, gravity and drag into the velocity (dynamic bodies), then the move.
        internal void Step(float step, Vector2 gravity)
        {
            if (m_BodyType == RigidbodyType2D.Static) { m_Force = Vector2.zero; m_HasMovePosition = false; return; }
            if (m_BodyType == RigidbodyType2D.Dynamic)
            {
                m_Velocity += (gravity * m_GravityScale + m_Force / m_Mass) * step;
                m_Velocity *= 1F / (1F + step * m_LinearDrag);
                m_AngularVelocity *= 1F / (1F + step * m_AngularDrag);
            }
            m_Force = Vector2.zero;
            Vector3 p = transform.position;
            if (m_HasMovePosition)
            {
                m_HasMovePosition = false;
                transform.position = new Vector3(m_MovePosition.x, m_MovePosition.y, p.z);
            }
            else if (m_Velocity.x != 0F || m_Velocity.y != 0F)
            {
                transform.position = new Vector3(p.x + m_Velocity.x * step, p.y + m_Velocity.y * step, p.z);
            }
            if (m_FreezeRotation) m_AngularVelocity = 0F;
            else if (m_AngularVelocity != 0F)
                transform.rotation = Quaternion.AngleAxis(m_AngularVelocity * step, Vector3.forward) * transform.rotation;
        }
    }
}
