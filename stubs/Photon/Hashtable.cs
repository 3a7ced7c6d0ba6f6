// Stand-in for Photon's ExitGames.Client.Photon.Hashtable, in-process: a Dictionary<object, object> whose indexer reads a missing key as null; not Photon's code.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        public Hashtable() { }
        public Hashtable(int capacity) : base(capacity) { }

        public new object this[object key]
        {
            get { object value; return TryGetValue(key, out value) ? value : null; }
            set { base[key] = value; }
        }

        public object Clone()
        {
            Hashtable copy = new Hashtable();
            foreach (KeyValuePair<object, object> pair in this) copy[pair.Key] = pair.Value;
            return copy;
        }

        public override string ToString()
        {
            List<string> parts = new List<string>();
            foreach (KeyValuePair<object, object> pair in this) parts.Add("(" + pair.Key + ")=(" + pair.Value + ")");
            return "{" + string.Join(", ", parts) + "}";
        }
    }
}
