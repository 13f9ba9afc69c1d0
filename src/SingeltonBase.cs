/*
 * Gives each component type T one shared instance that outlives scene loads: Instance finds or
 * creates it lazily, and Awake keeps the first copy and destroys later duplicates.
 */
using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : Component {

	private static T _instance;

	public static T Instance{
		get{
			if(_instance == null)
			{
				_instance = FindObjectOfType (typeof(T)) as T;
				if (_instance == null)
				{

					_instance = new GameObject {hideFlags = HideFlags.HideAndDontSave}.AddComponent (typeof(T)) as T;
				}
			}
			return _instance;
		}
	}
	
	
	public virtual void Awake(){
		DontDestroyOnLoad (gameObject);
		if (_instance == null)
		{

			_instance = this as T; 
		}
		else if (_instance != this)
		{

				Destroy(gameObject);
		}
	}

}
