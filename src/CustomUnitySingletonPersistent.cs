using UnityEngine;

//A CustomUnitySingleton kept across scene loads.
public abstract class CustomUnitySingletonPersistent<T> : CustomUnitySingleton<T> where T : MonoBehaviour
{
	/// <summary>
	/// Awake also runs on AddComponent, so one made by Instance is kept too.
	/// </summary>
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
