// Stand-in for Photon's ExitGames.Client.Photon.Hashtable, in-process: a Dictionary<object, object> whose indexer reads a missing key as null; not Photon's code.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { object value; return TryGetValue(key, out value) ? value : null; }
            set { base[key] = value; }
        }
    }
}
