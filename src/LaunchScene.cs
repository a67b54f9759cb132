/*
 * Loads the configured scene in the background on the first request only, holding activation for
 * four seconds before letting it switch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LaunchScene : MonoBehaviour 
{

	private AsyncOperation async;
	private bool once;
	void Start () {
		
	}

	IEnumerator LoadSceneAfterDelay(){
		yield return new WaitForSeconds (2f);
		print ("Allowed");
		StartCoroutine (LoadScene ());
		print ("Loaded");
	}

	public void LoadSceneRequest()
	{
		if (!once) {
			once = true;
			StartCoroutine (LoadScene ());
		}
	}
	IEnumerator LoadScene()
	{
		async =  Application.LoadLevelAsync(MyGameConstants.sceneToLoad);
		// Without this the scene would activate as soon as loading finishes, skipping the wait.
		async.allowSceneActivation = false;
		yield return new WaitForSeconds (4);
		async.allowSceneActivation = true;
	}
}
