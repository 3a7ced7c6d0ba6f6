// Stand-in for Photon PUN's PhotonHandler, in-process: the hidden, kept MonoBehaviour ("PhotonMono") whose Update advances the connection; not Photon's code.
using UnityEngine;
using UnityEngine.SceneManagement;

public class PhotonHandler : MonoBehaviour
{
    string sceneName;

    void Awake()
    {
        sceneName = SceneManager.GetActiveScene().name;
    }

    void Update()
    {
        string current = SceneManager.GetActiveScene().name;
        if (current != sceneName)
        {
            sceneName = current;
            PhotonNetwork.SceneLoaded();
        }
        PhotonNetwork.Tick();
    }
}
