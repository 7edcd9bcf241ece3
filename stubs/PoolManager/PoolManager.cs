// Stand-in for PathologicalGames' PoolManager: named SpawnPools that reuse despawned clones.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        // Filled by each SpawnPool as it wakes; a newer pool of the same name replaces the old one.
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        class Item
        {
            public Transform clone, prefab;
            public bool spawned;
        }

        public string poolName = "";
        readonly List<Item> items = new List<Item>();

        void Awake()
        {
            PoolManager.Pools[string.IsNullOrEmpty(poolName) ? name : poolName] = this;
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            Item item = items.Find(i => !i.spawned && i.prefab == prefab && i.clone != null);
            if (item == null)
            {
                GameObject go = (GameObject)Instantiate(prefab.gameObject, pos, rot);
                item = new Item { clone = go.transform, prefab = prefab };
                items.Add(item);
            }
            item.spawned = true;
            Transform t = item.clone;
            t.parent = transform;
            t.position = pos;
            t.rotation = rot;
            t.gameObject.SetActive(true);
            return t;
        }

        public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
        {
            return Spawn(prefab.transform, pos, rot);
        }

        public Transform Spawn(Transform prefab)
        {
            return Spawn(prefab, prefab.position, prefab.rotation);
        }

        public void Despawn(Transform clone)
        {
            // A clone this pool did not spawn is ignored without any message here, whereas
            // PoolManager reports an error for it.
            Item item = items.Find(i => i.clone == clone && i.spawned);
            if (item == null)
                return;
            item.spawned = false;
            clone.gameObject.SetActive(false);
            clone.parent = transform;
        }

        public void DespawnAll()
        {
            foreach (Item item in items.ToArray())
                if (item.spawned && item.clone != null)
                    Despawn(item.clone);
        }
    }
}
