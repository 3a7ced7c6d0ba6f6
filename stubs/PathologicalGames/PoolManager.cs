// Small working replacement of PoolManager's PoolManager and its Pools dictionary (PathologicalGames): written from the callers, not PoolManager's code.
using System.Collections.Generic;

namespace PathologicalGames
{
    public static class PoolManager
    {
        /// <summary>The live SpawnPools by poolName; each SpawnPool adds itself in Awake.</summary>
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    /// <summary>The registered pools, looked up by their current poolName (so a name set just after AddComponent counts).</summary>
    public class SpawnPoolsDict
    {
        readonly List<SpawnPool> pools = new List<SpawnPool>();

        /// <summary>The pool of that name; a missing (or destroyed) one throws KeyNotFoundException.</summary>
        public SpawnPool this[string key]
        {
            get
            {
                SpawnPool pool;
                if (TryGetValue(key, out pool)) return pool;
                throw new KeyNotFoundException("A Pool with the name '" + key + "' not found. Pools=" + ToString());
            }
        }

        public ICollection<string> Keys
        {
            get { List<string> keys = new List<string>(); foreach (SpawnPool p in pools) if (p != null) keys.Add(p.poolName); return keys; }
        }

        public bool ContainsKey(string poolName)
        {
            SpawnPool pool;
            return TryGetValue(poolName, out pool);
        }

        public bool TryGetValue(string poolName, out SpawnPool spawnPool)
        {
            spawnPool = null;
            for (int i = pools.Count - 1; i >= 0; i--)
                if (pools[i] != null && pools[i].poolName == poolName) { spawnPool = pools[i]; return true; }
            return false;
        }

        internal void Add(SpawnPool spawnPool)
        {
            if (!pools.Contains(spawnPool)) pools.Add(spawnPool);
        }

        internal void Remove(SpawnPool spawnPool)
        {
            pools.RemoveAll(p => ReferenceEquals(p, spawnPool));
        }

        public override string ToString() { return "[" + string.Join(", ", Keys) + "]"; }
    }
}
