/*
 * Lazy per-type singleton lookup. It returns the cached instance, or else the first one found in
 * the scene. If none exists, it creates a new GameObject named "(singleton)" plus the type's full
 * name and adds the component.
 */
using UnityEngine;

namespace fentarix.flying.core
{
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T sInstance;
		
		public static T GetInstance
		{
			get
			{
				if(sInstance == null)
				{
					sInstance = FindObjectOfType<T>();
					if(sInstance == null)
					{
						GameObject obj = new GameObject(string.Format("(singleton){0}", typeof(T).FullName));
						sInstance = obj.AddComponent<T>();
					}
						
				}
				return sInstance;
			}
			
		}

	}
}
