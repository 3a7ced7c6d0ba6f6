// Stand-in for Photon PUN's ServerSettings (PhotonNetwork.PhotonServerSettings), in-process: points at this machine; nothing connects anywhere; not Photon's code.

/// <summary>
/// Where ConnectUsingSettings "connects". The server is in-process (PhotonServer), so the address is
/// only shown: PHOTON_SERVER_ADDRESS (default 127.0.0.1) and PHOTON_APP_ID (default a placeholder) set it.
/// The AppID is at least 8 characters, since the scripts show AppID.Substring(0, 8).
/// </summary>
public class ServerSettings
{
    public string ServerAddress = "127.0.0.1";
    public int ServerPort = 5055;
    public string AppID = "localapp-0000-0000-0000-000000000000";

    public static ServerSettings FromEnvironment()
    {
        ServerSettings settings = new ServerSettings();
        string address = System.Environment.GetEnvironmentVariable("PHOTON_SERVER_ADDRESS");
        string appId = System.Environment.GetEnvironmentVariable("PHOTON_APP_ID");
        if (!string.IsNullOrEmpty(address)) settings.ServerAddress = address;
        if (!string.IsNullOrEmpty(appId)) settings.AppID = appId.PadRight(8, '0');
        return settings;
    }
}
