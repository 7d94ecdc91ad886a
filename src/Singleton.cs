/*
 * Lazily resolves one component of type T: an existing one found in the scene, or else a new
 * persistent GameObject named "_" plus the type name. Each T gets its own static field.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour{

	static T instance = null;
	
	public static T Instance{
		
		get{
			if(instance == null){
				instance = FindObjectOfType(typeof(T)) as T;
				
				if(instance == null){
					GameObject singletonObj = new GameObject();
					instance = singletonObj.AddComponent<T>();
					singletonObj.name = "_" + typeof(T).ToString();
					
					DontDestroyOnLoad(singletonObj);
				}
			}
			
			return instance;
		}
	}
	
	void OnApplicationQuit(){
		instance = null;
	}
}
