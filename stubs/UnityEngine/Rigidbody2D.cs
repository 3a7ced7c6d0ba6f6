// Stand-in for Unity's Rigidbody2D (UnityEngine): plain, in-process; not Unity's code. Moved by Physics2D.Simulate in the fixed step.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        float m_LinearDrag = 0F;
        Vector2 m_Velocity;
        Vector2 m_Force;

        public float drag { get { return m_LinearDrag; } set { m_LinearDrag = Mathf.Max(0F, value); } }
        public float gravityScale { get; set; } = 1F;
        public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

        // Applied over the next step (velocity += force / mass * step; the mass is 1).
        public void AddForce(Vector2 force) { m_Force += force; }

        // One step of the body: force, gravity and drag into the velocity, then the move.
        internal void Step(float step, Vector2 gravity)
        {
            m_Velocity += (gravity * gravityScale + m_Force) * step;
            m_Velocity *= 1F / (1F + step * m_LinearDrag);
            m_Force = Vector2.zero;
            if (m_Velocity.x != 0F || m_Velocity.y != 0F)
            {
                Vector3 p = transform.position;
                transform.position = new Vector3(p.x + m_Velocity.x * step, p.y + m_Velocity.y * step, p.z);
            }
        }
    }
}
