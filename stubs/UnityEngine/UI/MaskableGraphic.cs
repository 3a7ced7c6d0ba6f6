// Stand-in for Unity's MaskableGraphic (UnityEngine.UI): plain, in-process; not Unity's code.
namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
    }
}
