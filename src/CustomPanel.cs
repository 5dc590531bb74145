using UnityEngine;

// A menu panel: in view at init_pos, parked out of view at x=4.
public class CustomPanel : MonoBehaviour
{
	public Vector3 init_pos;

	public void Open ()
	{
		transform.position= init_pos;
	}

	public void Close ()
	{
		transform.position= new Vector3 (4f, 0f, 0f);
	}
}
