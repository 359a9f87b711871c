using UnityEngine;

//Recommended by Unity when creating Singleton ScriptableObjects
//Limited to scriptable objects, but removes need for public constructor.
public abstract class CustomSingleton<T>  : ScriptableObject where T : ScriptableObject
{
	/// <summary>
	/// One instance per T, created through CreateInstance, because ScriptableObjects must not be
	/// constructed with new.
	/// </summary>
	protected static readonly T _instance = ScriptableObject.CreateInstance<T>();

	
	public static T Instance {
		get {
			return _instance;
		}
	}
	
	protected CustomSingleton ()
	{
	}
}
