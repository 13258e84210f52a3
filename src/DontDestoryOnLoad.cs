/*
 * Keeps the first instance alive across scene loads as a shared singleton and destroys any later
 * duplicate.
 */
using UnityEngine;

public class DontDestoryOnLoad : MonoBehaviour {

	public static DontDestoryOnLoad dontDestory;

	void Awake()
	{
		if(dontDestory == null)
		{
			DontDestroyOnLoad(gameObject);
			dontDestory = this;
		}
		
		else if (dontDestory != this)
		{
			Destroy(gameObject);
		}

	}

}
