// Stand-in for Unity's UnityAction delegates (UnityEngine.Events): plain, in-process; not Unity's code.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
}
