/*
 * Plays an intro movie full screen, skippable by touch, then loads the scene named in sceneToLoad.
 */
using UnityEngine;

public class SplashVideo : MonoBehaviour {

	public string sceneToLoad;

	// Use this for initialization
	void Start () {
        Handheld.PlayFullScreenMovie("Titan.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
		Application.LoadLevel (sceneToLoad);
		Debug.Log ("Loading..." + sceneToLoad);

    }
}
