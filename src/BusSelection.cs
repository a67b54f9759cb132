/*
 * On Awake, shows the mesh for the chosen bus, hides the other pair's rig and points the vehicle
 * manager at vehicle 0 for buses 1–2 or vehicle 1 for buses 3–4.
 */
using UnityEngine;
using EVP;
public class BusSelection : MonoBehaviour 
{
	public GameObject Bus12, Bus1Mesh, Bus2Mesh, Bus12Tires;
	public GameObject Bus34, Bus3Mesh, Bus4Mesh, Bus34Tires;
	public VehicleManager vehicleManager;

	void Awake() 
	{
		// Any other bus number leaves every object and the default vehicle unchanged.
		if (MyGameConstants.busNo == 1)
		{
			Bus1Mesh.SetActive (true);
			Bus34.SetActive (false);
			vehicleManager.defaultVehicle = 0;
		}
		else if(MyGameConstants.busNo == 2) 
		{
			Bus2Mesh.SetActive (true);
			Bus34.SetActive (false);
			vehicleManager.defaultVehicle = 0;
		}
		else if(MyGameConstants.busNo == 3) 
		{
			Bus3Mesh.SetActive (true);
			Bus12.SetActive (false);
			vehicleManager.defaultVehicle = 1;
		} 
		else if(MyGameConstants.busNo == 4) 
		{
			Bus4Mesh.SetActive (true);
			Bus12.SetActive (false);
			vehicleManager.defaultVehicle = 1;
		}
	}
}
