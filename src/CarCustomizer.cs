using UnityEngine;

// Edits the colour of a car in the garage.
public class CarCustomizer : MonoBehaviour
{
	public int car;
	// the colour shown, saved or not
	public int color;

	public void Initiate (int c)
	{
		car= c;
		color= Level.GetCarColor (c);
	}

	// Drops a colour that was not saved.
	public void ResetBack ()
	{
		Initiate (car);
	}
}
