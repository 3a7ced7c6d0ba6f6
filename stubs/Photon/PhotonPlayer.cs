// Stand-in for Photon PUN's PhotonPlayer, in-process: the local player (the only real client) with its actor ID and name; not Photon's code.
using ExitGames.Client.Photon;

public class PhotonPlayer
{
    public readonly bool isLocal;
    public Hashtable customProperties = new Hashtable();

    public PhotonPlayer(bool isLocal, int actorID, string name)
    {
        this.isLocal = isLocal;
        ID = actorID;
        this.name = name;
    }

    /// <summary>The actor number in the current room (-1 outside a room).</summary>
    public int ID { get; internal set; }
    public string name { get; set; }
    public string NickName { get { return name; } set { name = value; } }
    public bool isMasterClient { get { return isLocal && PhotonNetwork.isMasterClient; } }
    public bool IsMasterClient { get { return isMasterClient; } }

    public override string ToString() { return "#" + ID.ToString("00") + " '" + name + "'" + (isMasterClient ? "(master)" : ""); }
}
