// Stand-in for Photon PUN's PhotonHandler, in-process: the hidden, kept MonoBehaviour ("PhotonMono") whose Update advances the connection; not Photon's code.
using UnityEngine;

public class PhotonHandler : MonoBehaviour
{
    void Update()
    {
        PhotonNetwork.Tick();
    }
}
