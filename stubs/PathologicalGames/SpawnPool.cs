// Small working replacement of PoolManager's SpawnPool (PathologicalGames): written from the callers, not PoolManager's code.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// Keeps instances of prefabs for reuse. Spawn reuses a despawned instance of the prefab or instantiates
    /// a new one, as a child of the pool (so the instances live as long as the pool, across scene loads when
    /// the pool is kept), placed and active; Despawn deactivates it for the next Spawn.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        readonly Dictionary<Transform, List<Transform>> instancesByPrefab = new Dictionary<Transform, List<Transform>>(System.Collections.Generic.ReferenceEqualityComparer.Instance);
        readonly HashSet<Transform> spawned = new HashSet<Transform>(System.Collections.Generic.ReferenceEqualityComparer.Instance);

        public Transform group { get { return transform; } }

        void Awake()
        {
            if (string.IsNullOrEmpty(poolName)) poolName = gameObject.name.Replace("Pool", "").Replace("(Clone)", "");
            PoolManager.Pools.Add(this);
        }

        void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            if (prefab == null) throw new System.ArgumentNullException("prefab", "SpawnPool " + poolName + ": Spawn needs a prefab.");
            List<Transform> instances;
            if (!instancesByPrefab.TryGetValue(prefab, out instances))
            {
                instances = new List<Transform>();
                instancesByPrefab[prefab] = instances;
            }
            instances.RemoveAll(t => t == null); // destroyed by someone else
            spawned.RemoveWhere(t => t == null);
            Transform inst = instances.Find(t => !spawned.Contains(t));
            if (inst == null)
            {
                inst = ((GameObject)Object.Instantiate(prefab.gameObject, pos, rot)).transform;
                inst.name = prefab.name + (instances.Count + 1).ToString("000");
                instances.Add(inst);
            }
            inst.SetParent(group, true);
            inst.position = pos;
            inst.rotation = rot;
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            return inst;
        }

        public bool IsSpawned(Transform instance)
        {
            return instance != null && spawned.Contains(instance);
        }

        /// <summary>Deactivates a spawned instance and keeps it for reuse; one this pool did not spawn is an error.</summary>
        public void Despawn(Transform instance)
        {
            if (!IsSpawned(instance))
            {
                Debug.LogError("SpawnPool " + poolName + ": " + (instance != null ? instance.name : "null") + " wasn't spawned by this pool (or was despawned already).");
                return;
            }
            spawned.Remove(instance);
            instance.gameObject.SetActive(false);
            instance.SetParent(group, true);
        }
    }
}
