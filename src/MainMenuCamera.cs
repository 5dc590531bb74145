using UnityEngine;

public class MainMenuCamera : MonoBehaviour {
	float start_y;
	float start_x;
	// Use this for initialization
	void Start () {
		start_y= Input.acceleration.y;
		start_x= Input.acceleration.x;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		float y= 13f;
		float x= 237f;
		// Pitch follows accelerometer tilt relative to the reading at start, clamped to 10-15
		// degrees. Yaw is fixed.
		y= y + Input.acceleration.y - start_y;
		if (y < 10f) {
			y= 10f;
		} else if (y > 15f) {
			y= 15f;
		}
		transform.eulerAngles= Vector3.Lerp (transform.eulerAngles, new Vector3(y, x, transform.eulerAngles.z), Time.deltaTime * 10f);
	}
}
