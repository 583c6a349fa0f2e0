/*
 * Waits three seconds, then loads the next scene in build order in the background; Update mirrors
 * load progress on the slider and, once it is done, resets time scale to 1 and destroys this
 * object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour {
	public Slider loadingSlider;
	private AsyncOperation loading;
	// Use this for initialization
	void Start () {
		// Survives the scene change so Update can see the load finish.
		DontDestroyOnLoad (gameObject);
		 StartCoroutine ("LoadNextLevel");
	}
	
	// Update is called once per frame
	void Update () {
		if(loading!=null)
		{
			loadingSlider.value = loading.progress;
			if(loading.isDone)
			{
				Time.timeScale=1;
				DestroyImmediate(gameObject);
			}
		}
	}
	IEnumerator LoadNextLevel(){
		yield return new WaitForSeconds (3);
		loading = Application.LoadLevelAsync(Application.loadedLevel+1);
		yield return new WaitForSeconds (2);
	}
	
}
