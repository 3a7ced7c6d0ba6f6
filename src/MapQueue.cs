using System.Collections.Generic;

/// <summary>
/// The map rotation of a room. It travels in the room's custom properties as one string,
/// "Name:Mode;Name:Mode" (e.g. "USSceneLevelBeatYourScore1_1:BeatYourScore"), under QueueKey, with
/// the index of the map being played under IndexKey.
/// </summary>
public static class MapQueue
{
    public const string QueueKey = "MQ";
    public const string IndexKey = "MI";

    public static string ListToString(List<MapQueueEntry> mapQueue)
    {
        List<string> entries = new List<string>();
        foreach (MapQueueEntry entry in mapQueue)
        {
            entries.Add(entry.Name + ":" + entry.Mode);
        }
        return string.Join(";", entries);
    }

    /// <summary>
    /// The reverse of ListToString. Null, an empty string or a malformed entry gives no entry.
    /// </summary>
    public static List<MapQueueEntry> StringToList(string mapQueue)
    {
        List<MapQueueEntry> entries = new List<MapQueueEntry>();
        if (string.IsNullOrEmpty(mapQueue))
        {
            return entries;
        }
        foreach (string part in mapQueue.Split(';'))
        {
            int colon = part.LastIndexOf(':');
            GameMode mode;
            if (colon > 0 && System.Enum.TryParse(part.Substring(colon + 1), out mode))
            {
                entries.Add(new MapQueueEntry { Name = part.Substring(0, colon), Mode = mode });
            }
        }
        return entries;
    }

    /// <summary>
    /// The room's queue, or an empty list when not in a room or the room holds none (offline).
    /// </summary>
    public static List<MapQueueEntry> GetQueue()
    {
        if (PhotonNetwork.room == null)
        {
            return new List<MapQueueEntry>();
        }
        return StringToList(PhotonNetwork.room.customProperties[QueueKey] as string);
    }

    /// <summary>
    /// Where the room's rotation stands; 0 when the room holds no index.
    /// </summary>
    public static int GetCurrentIndex()
    {
        if (PhotonNetwork.room == null)
        {
            return 0;
        }
        object index = PhotonNetwork.room.customProperties[IndexKey];
        return index is int ? (int)index : 0;
    }

    /// <summary>
    /// The map the room is playing, or MapQueueEntry.None with no room, an empty queue or an
    /// index outside it.
    /// </summary>
    public static MapQueueEntry GetCurrentMap()
    {
        List<MapQueueEntry> queue = GetQueue();
        int index = GetCurrentIndex();
        if (index < 0 || index >= queue.Count)
        {
            return MapQueueEntry.None;
        }
        return queue[index];
    }
}
