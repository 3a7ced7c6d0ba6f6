// Small working replacement of PoolManager's SpawnPool (PathologicalGames): written from the callers, not PoolManager's code.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// Keeps instances of prefabs for reuse. Spawn reuses a despawned instance of the prefab or instantiates
    /// a new one, as a child of the pool (so the instances live as long as the pool, across scene loads when
    /// the pool is kept), placed and active; Despawn deactivates it for the next Spawn. Instances get the
    /// messages OnSpawned / OnDespawned (with this pool) when they have such a method.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public bool dontDestroyOnLoad;
        readonly Dictionary<Transform, List<Transform>> instancesByPrefab = new Dictionary<Transform, List<Transform>>(System.Collections.Generic.ReferenceEqualityComparer.Instance);
        readonly HashSet<Transform> spawned = new HashSet<Transform>(System.Collections.Generic.ReferenceEqualityComparer.Instance);

        public Transform group { get { return transform; } }

        void Awake()
        {
            if (dontDestroyOnLoad) DontDestroyOnLoad(gameObject);
            if (string.IsNullOrEmpty(poolName)) poolName = gameObject.name.Replace("Pool", "").Replace("(Clone)", "");
            PoolManager.Pools.Add(this);
        }

        void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }

        public Transform Spawn(Transform prefab)
        {
            return Spawn(prefab, prefab.position, prefab.rotation, null);
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            return Spawn(prefab, pos, rot, null);
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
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
            inst.SetParent(parent != null ? parent : group);
            inst.position = pos;
            inst.rotation = rot;
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            inst.gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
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
            instance.gameObject.SendMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
            instance.gameObject.SetActive(false);
            instance.SetParent(group);
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(DespawnLater(instance, seconds));
        }

        IEnumerator DespawnLater(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (IsSpawned(instance)) Despawn(instance);
        }
    }
}
