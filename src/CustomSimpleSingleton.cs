/*
 * Gives each T one shared instance, built with its parameterless constructor when the type
 * initializes.
 */
using UnityEngine;

public abstract class CustomSimpleSingleton<T> where T : class,new()
{
	protected static readonly T _instance = new T ();

	
	public static T Instance {
		get {
			return _instance;
		}
	}
	
	protected CustomSimpleSingleton ()
	{
	}
}
