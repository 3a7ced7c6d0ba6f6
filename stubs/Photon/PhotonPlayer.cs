// Stand-in for Photon PUN's PhotonPlayer, in-process: the local player (the only real client) with its actor ID and name; not Photon's code.

public class PhotonPlayer
{
    public PhotonPlayer(int actorID, string name)
    {
        ID = actorID;
        this.name = name;
    }

    /// <summary>The actor number in the current room (-1 outside a room).</summary>
    public int ID { get; internal set; }
    public string name { get; set; }
}
