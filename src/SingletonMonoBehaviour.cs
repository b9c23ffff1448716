using UnityEngine;


/// <summary>
/// Lazily finds the first live component of type T, or creates a new GameObject holding one, and
/// caches it.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
	private static T instance;

	public static T Instance {
		
		get {
			
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
				
				if (instance == null) {
					GameObject singletonObject = new GameObject();
					instance = singletonObject.AddComponent<T>();	
				} 
			}
			
			return instance;
		}
	} 
}
