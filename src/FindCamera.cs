/*
 * Keeps this canvas across scenes, re-pointing it at each main camera.
 */
using UnityEngine;

public class FindCamera : MonoBehaviour {

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void OnLevelWasLoaded() { 
		GetComponent<Canvas>().worldCamera = Camera.main; 
	}
}
