// Stand-in for Photon PUN classic's PhotonView, in-process: view ID and owner, isMine, and RPC calls that run the [PunRPC] method on this client (the only one); not Photon's code.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
    public int viewID;
    /// <summary>The actor ID of the owner; 0 for a scene object (owned by the master client).</summary>
    public int ownerId;

    void Awake()
    {
        PhotonNetwork.RegisterView(this);
    }

    public bool isMine
    {
        get { PhotonNetwork.RegisterView(this); return ownerId == PhotonNetwork.player.ID || (ownerId == 0 && PhotonNetwork.isMasterClient); }
    }

    public static PhotonView Get(Component component) { return component.GetComponent<PhotonView>(); }

    /// <summary>
    /// Calls the [PunRPC] method methodName whose parameters take the arguments on every MonoBehaviour of this
    /// GameObject, at once (the targets the scripts use, All and AllBufferedViaServer, include this client).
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
        if (ps.Length != args.Length) return null;
        object[] callArgs = new object[ps.Length];
        for (int i = 0; i < args.Length; i++)
        {
            System.Type p = ps[i].ParameterType;
            if (args[i] == null ? p.IsValueType : !p.IsInstanceOfType(args[i])) return null;
            callArgs[i] = args[i];
        }
        return callArgs;
    }
}
