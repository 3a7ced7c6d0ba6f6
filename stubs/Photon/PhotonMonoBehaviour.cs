// Stand-in for Photon PUN classic's Photon.MonoBehaviour (namespace Photon), in-process; not Photon's code.

namespace Photon
{
    /// <summary>A MonoBehaviour with a shortcut to the PhotonView on its GameObject.</summary>
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get { return PhotonView.Get(this); } }
    }
}
