/*
 * Gives each MonoBehaviour subclass a single lazily found or created instance, cleared when
 * destroyed or on quit.
 */
using System;
using UnityEngine;


public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	
	private static T _instance;
	private static bool applicationIsQuitting = false;


	[System.Obsolete("instance is deprectaed, plase use Instance instaed")]
	public static T instance {
		get  {
			return Instance;
		}
	}

	public static T Instance {
		get  {
			// Once the app quits, Instance returns null.
			if (applicationIsQuitting) {
				return null;
			}

			// Uses an existing component first; otherwise creates a GameObject named after the
			// type.
			if (_instance == null)  {
				_instance = FindObjectOfType(typeof(T)) as T;
				if (_instance == null) {
					_instance = new GameObject().AddComponent<T>();
					_instance.gameObject.name = _instance.GetType().Name;
				} 
			}
			return _instance;
		}
	}

	public static bool HasInstance {
		get {
			return !IsDestroyed;
		}
	}

	/// <summary>
	/// Checks only the cached field and never creates an instance.
	/// </summary>
	public static bool IsDestroyed {
		get {
			if(_instance == null) {
				return true;
			}
			return false;
		}
	}
        
	protected virtual void OnDestroy() {
		_instance = null;
	} 


	protected virtual void OnApplicationQuit () {
		_instance = null;
		// Stops Instance from creating objects during shutdown.
		applicationIsQuitting = true;
    } 
}
