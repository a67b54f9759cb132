/*
 * Toggles the brake object of the current bus pair, playing the pressure sound only on engage; bus
 * numbers outside 1–4 toggle nothing.
 */
using UnityEngine;

public class BusBrakes : MonoBehaviour {

	public SoundManager soundManager;
	public GameObject Brakes12, Brakes34;

	public void ApplyBrakes(bool val)
	{
		
		if (val) 
		{
			soundManager.PlayPressureBrakeSound ();
		}
		if (MyGameConstants.busNo == 1 || MyGameConstants.busNo == 2) {
			Brakes12.SetActive (val);
		} else if (MyGameConstants.busNo == 3 || MyGameConstants.busNo == 4) {
			Brakes34.SetActive (val);
		}
	}
}
