/*
 * On Start, registers the shared instance, enables the level chosen by the 1-based level number,
 * places the active bus rig at that level's spawn point, then starts the engine sound.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour 
{
	public static GamePlayScript instance;
	public GameObject bus12, bus34, bus1Camera, bus2Camera, bus3Camera, bus4Camera;
	public Transform levels, spawnPos;

	void Start()
	{
		if (instance == null) 
		{
			instance = this;
		}
		// Level 3 uses child index 2 in both the levels and the spawn points.
		levels.GetChild(MyGameConstants.levelNo-1).gameObject.SetActive(true);
		Vector3 tempPos = spawnPos.GetChild (MyGameConstants.levelNo-1).position;
		Vector3 tempRot = spawnPos.GetChild (MyGameConstants.levelNo-1).localEulerAngles;
		if (MyGameConstants.busNo <= 2)
		{
			bus12.transform.localPosition = tempPos;
			bus12.transform.localEulerAngles = tempRot;
		} else 
		{
			bus34.transform.localPosition = tempPos;
			bus34.transform.localEulerAngles = tempRot;
		}
		SoundManager.instance.playEngineStart ();
	}

}
