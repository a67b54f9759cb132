/*
 * Halts a traffic car while it overlaps a trigger tagged BusBase and restarts it when the overlap
 * ends. Entry and stay both pause the SWS spline mover and stop the Animation on each of the first
 * four children of the car's first child; exit resumes the spline and plays those same animations.
 * Unity sends these callbacks only when one of the colliders involved is a trigger and a Rigidbody
 * is present on one side.
 */
using UnityEngine;

public class trafficcarScript : MonoBehaviour {


	private void OnTriggerEnter(Collider col)
	{
		// The tag is compared as a string, so any collider with a different tag leaves the car
		// moving.
		if(col.gameObject.tag=="BusBase")
		{

			gameObject.GetComponent<SWS.splineMove> ().Pause ();
			// Assumes the first child has at least four children, each carrying an Animation;
			// fewer children throws, and a missing component gives a null reference.
			gameObject.transform.GetChild (0).transform.GetChild(0).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild(1).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild(2).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild(3).gameObject.GetComponent<Animation> ().Stop ();
		}
	}

	/// <summary>
	/// Repeats the entry actions on every physics step of the overlap, so the car stays halted for
	/// as long as it touches the BusBase trigger.
	/// </summary>
	private void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag=="BusBase")
		{
			
			gameObject.GetComponent<SWS.splineMove> ().Pause ();
			gameObject.transform.GetChild (0).transform.GetChild(0).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild(1).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild(2).gameObject.GetComponent<Animation> ().Stop ();
			gameObject.transform.GetChild (0).transform.GetChild(3).gameObject.GetComponent<Animation> ().Stop ();
		}
	}

	/// <summary>
	/// Spline movement and the four animations stopped on entry restart here.
	/// </summary>
	private void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag=="BusBase")
		{

			gameObject.GetComponent<SWS.splineMove> ().Resume ();
			// Stopping an Animation rewinds it, so Play here starts each default clip from its
			// beginning rather than where it halted.
			gameObject.transform.GetChild (0).transform.GetChild(0).gameObject.GetComponent<Animation> ().Play ();
			gameObject.transform.GetChild (0).transform.GetChild(1).gameObject.GetComponent<Animation> ().Play ();
			gameObject.transform.GetChild (0).transform.GetChild(2).gameObject.GetComponent<Animation> ().Play ();
			gameObject.transform.GetChild (0).transform.GetChild(3).gameObject.GetComponent<Animation> ().Play ();
		}
	}
}
