// Stand-in for Unity's BoxCollider2D (UnityEngine): plain, in-process; not Unity's code. Axis-aligned: rotation is ignored.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        // A unit box at the object's position, scaled by the world scale.
        internal override bool GetWorldBox(out Vector2 min, out Vector2 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 position = transform.position;
            Vector2 center = new Vector2(position.x, position.y);
            Vector2 half = new Vector2(System.Math.Abs(scale.x) * 0.5F, System.Math.Abs(scale.y) * 0.5F);
            min = center - half;
            max = center + half;
            return true;
        }
    }
}
