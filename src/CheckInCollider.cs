/*
 * When a passenger enters, removes it, and if its group holds two children at that moment,
 * destroys the group, restores the main camera, unfreezes the bus and shows the seated passenger
 * for the chosen bus. This undoes the camera swap made by LookAt.StartWalking.
 */
using UnityEngine;

public class CheckInCollider : MonoBehaviour
{
	public UIHandler uiHandler;
	private Transform parent;
	private Transform levelParent;
	public GameObject Passenger1, Passenger2, Passenger3, Passenger4;
	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals("Passenger"))
		{
			parent = other.transform.parent;
			Destroy(other.gameObject);
			// Destroy is deferred to the end of the frame, so this count still includes the
			// passenger just destroyed.
			if (parent.childCount == 2)
			{
				levelParent = parent.parent;
				Destroy(parent.gameObject);
				ResumeGame();
			}
		}
	}

	private void ResumeGame()
	{
		LookAt.instance.mainCamera.SetActive(true);
		GamePlayScript.instance.bus1Camera.SetActive(false);
		GamePlayScript.instance.bus2Camera.SetActive(false);
		GamePlayScript.instance.bus3Camera.SetActive(false);
		GamePlayScript.instance.bus4Camera.SetActive(false);
		GameObject.FindGameObjectWithTag ("Bus").GetComponent<Rigidbody> ().isKinematic = false;
		// Same deferral: the count still includes the group destroyed above, and a match enables
		// the second child, shows the destination dialog and disables this collider.
		if (levelParent.childCount == 2) {
			levelParent.GetChild (1).gameObject.SetActive (true);
			uiHandler.ShowDestinationObjDialog ();
			gameObject.SetActive (false);
		}

		if (MyGameConstants.busNo == 1) 
		{
			Passenger1.SetActive (true);
		} 
		else if (MyGameConstants.busNo == 2) 
		{
			Passenger2.SetActive (true);
		}
		else if (MyGameConstants.busNo == 3) 
		{
			Passenger3.SetActive (true);
		}
		else if (MyGameConstants.busNo == 4) 
		{
			Passenger4.SetActive (true);
		}

	}
}
