using UnityEngine;

// The garage's car.
public class VehicleChooser : MonoBehaviour
{
	public GameObject coins_popup;
	GameObject car;

	// Puts the player's current car at Garage_Car_Pos.
	public void InitiateGarage ()
	{
		car= new GameObject ("car" + Level.GetCar ());
		car.transform.position= GameObject.Find ("Garage_Car_Pos").transform.position;
	}

	public void DestroyGarage ()
	{
		Destroy (car);
	}

	public void PopupCoins (bool show)
	{
		coins_popup.SetActive (show);
	}
}
