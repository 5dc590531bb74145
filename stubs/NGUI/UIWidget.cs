// Stand-in for NGUI's UIWidget: draws nothing; alpha is the colour's a.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color= new Color { a= 1 };

	public float alpha {
		get { return color.a; }
		set { color.a= value; }
	}
}
