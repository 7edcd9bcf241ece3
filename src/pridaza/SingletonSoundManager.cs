/*
 * Lazily supplies one shared sound manager per process: the protected static property adopts a
 * lone scene instance, replaces duplicates, or creates a persistent one on demand.
 */
using UnityEngine;

namespace pridaza{
	public class SingletonSoundManager : MonoBehaviour
	{

		private static SingletonSoundManager _mInstance;
	
		protected static SingletonSoundManager mInstance{
			
			get{
				// Unity's overloaded bool test also treats a destroyed instance as missing, so the
				// lookup reruns after its object is gone.
				if(!_mInstance){
					SingletonSoundManager[] managers = FindObjectsOfType(typeof(SingletonSoundManager)) as SingletonSoundManager[];
					
					if(managers.Length != 0){
						if(managers.Length==1){
							_mInstance = managers[0];
							// An adopted scene instance is renamed but not passed to
							// DontDestroyOnLoad.
							mInstance.gameObject.name = typeof(SingletonSoundManager).Name;
							return _mInstance;
						}
						
						
						Debug.LogError("You have more than one " + typeof(SingletonSoundManager).Name + " in the scene. You only need 1, it's a singleton!");
						// With two or more found, every one is destroyed and a fresh instance is
						// created below.
						foreach(SingletonSoundManager manager in managers){
							Destroy(manager.gameObject);
						}
					}
					
					GameObject o = new GameObject(typeof(SingletonSoundManager).Name, typeof(SingletonSoundManager));
					_mInstance = o.GetComponent<SingletonSoundManager>();
					
					DontDestroyOnLoad(o);
					
				}
				return _mInstance;
			}
			set{
				_mInstance = value;
			}
		}
	}
}
