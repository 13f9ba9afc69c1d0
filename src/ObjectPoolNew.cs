using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolNew : MonoBehaviour {
	
	/// <summary>
	/// An object pool manager, so that we can reduce the amount of GC and what not
	/// As a general rule, "all" such a manager would have to do is Instantiate/Destroy, so we can abstract that away here
	/// but keep it generic and avoid having to write 3-4 more scripts.
	/// </summary>
	/// 
	
	public static ObjectPoolNew instance;				//	Singleton instance of this, so we can access globally. 
														//	I hate that, but Object Pools are one of those cases where its practical to be able to make use of them anywhere
	public GameObject[] objectPrefabs;					//	An array of all the prefab types we can instantiate.
	public List<GameObject>[] pooledObjects;			//	List of all pooled objects. Should be set up to exactly match objectPrefabs.
	public int[] amountToBuffer;						//	How many objects of each type we want to have
	public int defaultBufferAmount = 3;					//	If we dont have a specified buffer amount in the array (or its not set up right), use this as a backup
														//	This differentiation allows us to buffer variable amounts of pooled objects (ie: maybe we need 30 bullets, but only 3 explosions or whatever)
	
	protected GameObject containerObject;				//	All pooled (disabled) GameObjects reside under this gameobject in the hiearchy. Just cleaner that way & we can disable them all in one fell swoop if we want for some goofy reason
	
	
	void Awake () 
	{
		//we dont care if this duplicates itself, since we're prepooling things, we dont have to worry about overflowing our pool buffers
		instance = this;
		containerObject = new GameObject("ObjectPool");
		pooledObjects = new List<GameObject>[objectPrefabs.Length];
		
		int i = 0;
		foreach(GameObject go in objectPrefabs)
		{
			pooledObjects[i] = new List<GameObject>();
			
			int bufferAmount;
			
			// A shorter amountToBuffer array falls back to defaultBufferAmount for the remaining
			// prefabs.
			if(i < amountToBuffer.Length)
				bufferAmount = amountToBuffer[i];
			else
				bufferAmount = defaultBufferAmount;
					
			for(int n = 0; n < bufferAmount; n++)
			{
				// Clones keep the prefab's name without the "(Clone)" suffix, because PoolObject
				// and GetObjectForType match by name.
				GameObject newObj = Instantiate(go) as GameObject;
				newObj.name = go.name;
				PoolObject(newObj);
			}
			
			i++;
		}
	}
	
	/// <summary>
	/// Gets a new object for the name type provided.  If no object type exists or if onlypooled is true and there is no objects of that type in the pool
	/// then nothing will be returned.
	/// </summary>
	/// <param name="objectType">
	/// The name of the prefab type to retrieve as a <see cref="System.String"/>
	/// </param>
	/// <param name="onlyPooled">
	/// If true, it will only return an object if there is one currently pooled.
	/// </param>
	/// <param name="position">
	/// Position to clone at
	/// </param>
	/// <returns>
	/// The object for that type. If onlyPooled is false and there isn't enough objects in the pool a new one will created.
	/// </returns>
	public GameObject GetObjectForType(string objectType, bool onlyPooled, Vector3 position)
	{
		for(int i = 0; i < objectPrefabs.Length; i ++)
		{
			GameObject prefab = objectPrefabs[i];
			
			if(prefab.name == objectType)
			{
				// Takes the first pooled object, clears its parent and places it before it is
				// activated.
				if(pooledObjects[i].Count > 0)
				{
					GameObject pooledObject = pooledObjects[i][0];
					pooledObjects[i].RemoveAt(0);
					pooledObject.transform.parent = null;
					pooledObject.transform.position = position;
					pooledObject.SetActive(true);
					return pooledObject;
				}
				else if(!onlyPooled)
				{
					Debug.Log("Not Pooled.......");
					// Like the buffered clones, the new instance takes the prefab's name, so
					// PoolObject accepts it back, and is placed at the position asked for.
					GameObject newObj = Instantiate(objectPrefabs[i], position, objectPrefabs[i].transform.rotation) as GameObject;
					newObj.name = objectPrefabs[i].name;
					return newObj;
				}
				
				// Prefab names are taken as unique; the search stops at the first match even if
				// that pool is empty.
				break;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Pools an object if its type is one of the known prefab types.
	/// </summary>
	/// <param name="obj">
	/// The GameObject we want to pool
	/// </param>
	public void PoolObject(GameObject obj)
	{
		for(int i = 0; i < objectPrefabs.Length; i ++)
		{
			// Objects whose name matches no prefab are neither disabled nor stored, and stay as
			// they were.
			if(objectPrefabs[i].name == obj.name)
			{
				obj.SetActive(false);
				obj.transform.parent = containerObject.transform;
                pooledObjects[i].Add(obj);
                return;
			}
		}
	}
	
}
