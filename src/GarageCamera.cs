using UnityEngine;

// The garage's camera.
public class GarageCamera : MonoBehaviour
{
	// what the camera looks at
	public Transform target;
}
