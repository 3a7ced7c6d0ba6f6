// Stand-in for Photon PUN classic's Photon.MonoBehaviour and Photon.PunBehaviour (namespace Photon), in-process; not Photon's code.
using ExitGames.Client.Photon;

namespace Photon
{
    /// <summary>A MonoBehaviour with a shortcut to the PhotonView on its GameObject.</summary>
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return PhotonView.Get(this); } }
    }

    /// <summary>Photon.MonoBehaviour with PUN's callbacks as virtual methods to override.</summary>
    public class PunBehaviour : MonoBehaviour
    {
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedLobby() { }
        public virtual void OnLeftLobby() { }
        public virtual void OnReceivedRoomListUpdate() { }
        public virtual void OnCreatedRoom() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnLeftRoom() { }
        public virtual void OnPhotonCreateRoomFailed(object[] codeAndMsg) { }
        public virtual void OnPhotonJoinRoomFailed(object[] codeAndMsg) { }
        public virtual void OnDisconnectedFromPhoton() { }
        public virtual void OnPhotonInstantiate(PhotonMessageInfo info) { }
        public virtual void OnPhotonCustomRoomPropertiesChanged(Hashtable propertiesThatChanged) { }
    }
}
