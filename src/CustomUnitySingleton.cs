using UnityEngine;

//The one T of the scene, or a new GameObject holding one when there is none.
public abstract class CustomUnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	protected static T _instance;

	
	public static T Instance {
		get {
			// A destroyed instance compares equal to null, so a cleared scene gets a new one.
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();

				if (_instance == null)
					_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}
}
