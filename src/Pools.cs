/*
 * Keeps one GameObjectPool per prefab inside a single static instance. Objects are activated when
 * handed out and deactivated when returned.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pools
{
	private Dictionary<GameObject, GameObjectPool> mGameObjectPools;
	private Pools()
	{
		mGameObjectPools = new Dictionary<GameObject, GameObjectPool>();
	}

	private static Pools sPools = new Pools();

	public static GameObject obtain(GameObject prefab)
	{
        GameObject obj = sPools.getPool( prefab ).obtain();
		obj.SetActiveRecursively(true);
		return obj;
	}

	/// <summary>
	/// Pass the same prefab that obtained the object, because the object goes into the pool keyed
	/// by this argument.
	/// </summary>
	public static void free(GameObject prefab, GameObject obj)
	{
		obj.SetActiveRecursively(false);
		sPools.getPool(prefab).free(obj);
	}

	/// <summary>
	/// Drops every pool and its stored objects without destroying them.
	/// </summary>
	public static void clear()
	{
		sPools.mGameObjectPools.Clear();
	}

	private GameObjectPool getPool(GameObject prefab)
	{
		if (mGameObjectPools.ContainsKey(prefab))
		{
			return mGameObjectPools[prefab];
		}
		GameObjectPool pool = new GameObjectPool();
		pool.setPrefab(prefab);
		mGameObjectPools.Add(prefab, pool);
		return pool;
	}
}
