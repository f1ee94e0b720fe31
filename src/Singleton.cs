using UnityEngine;

/// <summary>
/// Gives a static Instance for any component type T, found lazily in the loaded scenes.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	private static T instance;

	public static T Instance {
		get {
			// Unity reports a destroyed object as null here, so a destroyed instance is looked up
			// again.
			if(instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null) {
					Debug.LogError(typeof(T) + "is nothing");
				}
			}
			
			return instance;
		}
	}
}
