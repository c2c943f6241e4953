/*
 * Pool that creates new items by cloning a prefab; call setPrefab before the first newObject.
 */
using UnityEngine;
public class GameObjectPool : ObjectPool<GameObject>
{
	private GameObject mPrefab;

	public GameObjectPool( )
		:base()
	{

	}

	public void setPrefab(GameObject prefab)
	{
		mPrefab = prefab;
	}

	public override GameObject newObject()
	{
		return MonoBehaviour.Instantiate(mPrefab) as GameObject;
	}
}
