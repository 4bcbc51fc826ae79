// Stand-in for the PoolManager plug-in (PathologicalGames): named pools of reusable instances, plain and working.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		// Every SpawnPool in the scene, by its poolName.
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();

		// A fresh world holds no pools (Host.Reset destroys objects without OnDestroy).
		static PoolManager()
		{
			Host.Resetting += Pools.Clear;
		}
	}

	// A pool the scene holds: it registers itself under poolName when it wakes.
	public class SpawnPool : MonoBehaviour
	{
		public string poolName;

		// Instance -> the prefab it was made from; despawned instances wait in free lists per prefab.
		private readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
		private readonly Dictionary<Transform, List<Transform>> free = new Dictionary<Transform, List<Transform>>();

		void Awake()
		{
			PoolManager.Pools[poolName] = this;
		}

		void OnDestroy()
		{
			SpawnPool registered;
			if (PoolManager.Pools.TryGetValue(poolName, out registered) && registered == this)
			{
				PoolManager.Pools.Remove(poolName);
			}
		}

		// Reuses a despawned instance of the prefab, else makes a new one; either way it comes back active.
		public Transform Spawn(Transform prefab)
		{
			Transform instance = null;
			List<Transform> list;
			if (free.TryGetValue(prefab, out list))
			{
				while (list.Count > 0 && instance == null)
				{
					instance = list[list.Count - 1];
					list.RemoveAt(list.Count - 1);
				}
			}
			if (instance == null)
			{
				instance = Instantiate(prefab);
				prefabOf[instance] = prefab;
			}
			instance.gameObject.SetActive(true);
			return instance;
		}

		// Deactivates the instance and keeps it for the next Spawn of its prefab.
		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
			Transform prefab;
			if (!prefabOf.TryGetValue(instance, out prefab))
			{
				Host.Print("warning: SpawnPool " + poolName + ": " + instance.name + " was not spawned by this pool");
				return;
			}
			List<Transform> list;
			if (!free.TryGetValue(prefab, out list))
			{
				list = new List<Transform>();
				free[prefab] = list;
			}
			if (!list.Contains(instance))
			{
				list.Add(instance);
			}
		}
	}
}
