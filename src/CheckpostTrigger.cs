/*
 * Plays the checkpost open animation when an object tagged BusBase enters the trigger and the
 * close animation when it leaves.
 */
using UnityEngine;

public class CheckpostTrigger : MonoBehaviour
{
	public GameObject CheckpostTriger;
	private Animation Anim;
	void Start()
	{
		Anim = CheckpostTriger.GetComponent<Animation>();
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "BusBase")
		{
			Anim.Play("CheckpostAnim");
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "BusBase")
		{
			Anim.Play("ChekpostCloseAnim");

		}
	}
}
