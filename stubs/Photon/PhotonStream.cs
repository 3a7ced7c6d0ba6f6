// Stand-in for Photon PUN's PhotonStream and PhotonMessageInfo, in-process: what OnPhotonSerializeView takes; not Photon's code.
using UnityEngine;

/// <summary>
/// The stream OnPhotonSerializeView is given. Nothing here serializes views (there are no other clients), so no
/// stream is ever written: isWriting is false, and there is nothing to read.
/// </summary>
public class PhotonStream
{
    public bool isWriting { get { return false; } }

    public void SendNext(object obj)
    {
        Debug.LogError("PhotonStream.SendNext: this stream is being read.");
    }

    public object ReceiveNext()
    {
        Debug.LogError("PhotonStream.ReceiveNext: nothing left to read.");
        return null;
    }
}

public struct PhotonMessageInfo
{
}
