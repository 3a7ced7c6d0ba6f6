// Stand-in for Photon PUN classic's PhotonView, in-process: view ID and owner, isMine, and RPC calls that run the [PunRPC] method on this client (the only one); not Photon's code.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
    public int viewID;
    /// <summary>The actor ID of the owner; 0 for a scene object (owned by the master client).</summary>
    public int ownerId;
    public object[] instantiationData;

    void Awake()
    {
        PhotonNetwork.RegisterView(this);
    }

    void Registered() { PhotonNetwork.RegisterView(this); }

    public bool isSceneView { get { Registered(); return ownerId == 0; } }
    public bool isMine
    {
        get { Registered(); return ownerId == PhotonNetwork.player.ID || (ownerId == 0 && PhotonNetwork.isMasterClient); }
    }
    public bool IsMine { get { return isMine; } }
    public int ViewID { get { Registered(); return viewID; } }
    public PhotonPlayer owner { get { Registered(); return ownerId == PhotonNetwork.player.ID && ownerId != -1 ? PhotonNetwork.player : null; } }

    public static PhotonView Get(Component component) { return component.GetComponent<PhotonView>(); }

    /// <summary>
    /// Calls the [PunRPC] method methodName whose parameters take the arguments (a last PhotonMessageInfo
    /// parameter is filled in) on every MonoBehaviour of this GameObject, at once, when the targets include
    /// this client (All..., or MasterClient on the master). Others/OthersBuffered reach no one here.
    /// Needs a room or offline mode, as PUN does; a missing method is logged as an error, as PUN does.
    /// </summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (!PhotonNetwork.connected)
        {
            Debug.LogError("PhotonView.RPC " + methodName + ": not connected (nor offline).");
            return;
        }
        if (PhotonNetwork.room == null)
        {
            Debug.LogWarning("PhotonView.RPC " + methodName + ": not in a room; not sent.");
            return;
        }
        if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;
        if (target == PhotonTargets.MasterClient && !PhotonNetwork.isMasterClient) return;
        ExecuteRpc(methodName, parameters ?? new object[] { null });
    }

    void ExecuteRpc(string methodName, object[] args)
    {
        int called = 0;
        bool foundName = false;
        foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
        {
            for (System.Type type = behaviour.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name != methodName || !method.IsDefined(typeof(PunRPC), true)) continue;
                    foundName = true;
                    object[] callArgs = Match(method.GetParameters(), args);
                    if (callArgs == null) continue;
                    called++;
                    try { method.Invoke(behaviour, callArgs); }
                    catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                }
            }
        }
        if (called > 0) return;
        List<string> types = new List<string>();
        foreach (object arg in args) types.Add(arg == null ? "null" : arg.GetType().Name);
        if (foundName)
            Debug.LogError("PhotonView.RPC: no [PunRPC] " + methodName + " on view " + viewID + " (" + name + ") takes (" + string.Join(", ", types) + ").");
        else
            Debug.LogError("PhotonView.RPC: view " + viewID + " (" + name + ") has no method " + methodName + " marked [PunRPC].");
    }

    object[] Match(ParameterInfo[] ps, object[] args)
    {
        bool withInfo = ps.Length == args.Length + 1 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo);
        if (ps.Length != args.Length && !withInfo) return null;
        object[] callArgs = new object[ps.Length];
        for (int i = 0; i < args.Length; i++)
        {
            System.Type p = ps[i].ParameterType;
            if (args[i] == null ? p.IsValueType : !p.IsInstanceOfType(args[i])) return null;
            callArgs[i] = args[i];
        }
        if (withInfo) callArgs[ps.Length - 1] = new PhotonMessageInfo(PhotonNetwork.player, PhotonNetwork.time, this);
        return callArgs;
    }

    public override string ToString()
    {
        return string.Format("View ({0}){1} on {2} {3}", viewID, isSceneView ? " (scene)" : "", gameObject != null ? gameObject.name : "GO==null", isMine ? "mine" : "");
    }
}
