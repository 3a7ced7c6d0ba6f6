/// <summary>
/// One map of the room's rotation: the level scene name and the mode it is played in.
/// </summary>
public struct MapQueueEntry
{
    public string Name;
    public GameMode Mode;

    /// <summary>
    /// No map: what MapQueue.GetCurrentMap returns when there is no room or the queue is empty.
    /// </summary>
    public static readonly MapQueueEntry None = new MapQueueEntry();

    public override bool Equals(object obj)
    {
        if (!(obj is MapQueueEntry))
        {
            return false;
        }
        MapQueueEntry other = (MapQueueEntry)obj;
        return Name == other.Name && Mode == other.Mode;
    }

    public override int GetHashCode()
    {
        return (Name == null ? 0 : Name.GetHashCode()) ^ (int)Mode;
    }
}
