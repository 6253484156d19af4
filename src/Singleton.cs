/*
 * Generic lazy lookup: Instance returns the cached T, searching the scene with FindObjectOfType on
 * first use and logging an error when none exists.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
    protected static T instance;
 
    public static T Instance {
        get {
            if( instance == null )   {
                instance = FindObjectOfType(typeof(T)) as T;
 
                if( instance == null )
                    Debug.LogError( "An instance of " + typeof(T) + 
                       " is needed in the scene, but there is none.");
            }
            return instance;
        }
    }

    /// <summary>
    /// Clearing the cache makes the next Instance call search the scene again.
    /// </summary>
    void OnDestroy() {
        instance = null;
    }
 
}
