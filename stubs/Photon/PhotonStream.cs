// Stand-in for Photon PUN's PhotonStream and PhotonMessageInfo, in-process: the queue OnPhotonSerializeView writes to or reads from; not Photon's code.
using System.Collections.Generic;
using UnityEngine;

public class PhotonStream
{
    readonly bool write;
    readonly List<object> data;
    int currentItem;

    public PhotonStream(bool write, object[] incomingData)
    {
        this.write = write;
        data = incomingData == null ? new List<object>() : new List<object>(incomingData);
    }

    public bool isWriting { get { return write; } }
    public bool isReading { get { return !write; } }
    public int Count { get { return data.Count; } }

    public void SendNext(object obj)
    {
        if (!write)
        {
            Debug.LogError("PhotonStream.SendNext: this stream is being read.");
            return;
        }
        data.Add(obj);
    }

    public object ReceiveNext()
    {
        if (write)
        {
            Debug.LogError("PhotonStream.ReceiveNext: this stream is being written.");
            return null;
        }
        if (currentItem >= data.Count)
        {
            Debug.LogError("PhotonStream.ReceiveNext: nothing left to read.");
            return null;
        }
        return data[currentItem++];
    }

    public object[] ToArray() { return data.ToArray(); }
}

public struct PhotonMessageInfo
{
    public readonly PhotonPlayer sender;
    public readonly double timestamp;
    public readonly PhotonView photonView;

    public PhotonMessageInfo(PhotonPlayer player, double timestamp, PhotonView view)
    {
        sender = player;
        this.timestamp = timestamp;
        photonView = view;
    }

    public override string ToString() { return string.Format("[PhotonMessageInfo: Sender='{1}' Senttime={0}]", timestamp, sender); }
}
