using UnityEngine;

/// <summary>
/// Single-instance base whose object is not kept across scene loads; a second copy found in Awake
/// destroys its own GameObject.
/// </summary>
public class SingeltoBaseDestroy<T> : MonoBehaviour where T : Component {
	private static T _instance;

	public static T Instance{
		get{
			if(_instance == null)
			{
				// Looks up an existing scene object before creating one, so a placed component
				// wins over a generated one.
				_instance = FindObjectOfType (typeof(T)) as T;
				if (_instance == null)
				{
					// Fallback object is hidden and not saved with the scene.
					_instance = new GameObject {hideFlags = HideFlags.HideAndDontSave}.AddComponent (typeof(T)) as T;
				}
			}
			return _instance;
		}
	}
	
	
	public virtual void Awake(){
		if (_instance == null)
		{
			//If I am the first instance, make me the Singleton
			_instance = this as T; 
		}
		else if (_instance != this)
		{
			//If a Singleton already exists and you find
			//another reference in scene, destroy it!
				Destroy(this.gameObject);
		}
	}

}
