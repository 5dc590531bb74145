using UnityEngine;
using System;
using System.Linq;
using System.Reflection;

// The start: builds the menu scene as the editor would have, then runs a frame after each command
// read from standard input, one a line, until the input ends or the game quits.
public class Program
{
	public static void Main ()
	{
		MainMenu menu= Build ();
		Engine.Frame ();
		string line;
		while (!Engine.quit && (line= Console.ReadLine ()) != null) {
			Run (menu, line);
		}
		Show (menu);
	}

	public static MainMenu Build ()
	{
		GameObject.all.Clear ();
		Engine.coroutines.Clear ();
		Engine.quit= false;
		Engine.scenes["Garage"]= () => {
			new GameObject ("Garage_Car_Pos");
			new GameObject ("Garage_Cam_Pos");
			new GameObject ("Garage_Camera_Target");
		};
		MainMenu menu= (MainMenu) Fill (new GameObject ("MainMenu").AddComponent (typeof (MainMenu)));
		menu.main_camera.AddComponent (typeof (MainMenuCamera));
		foreach (FieldInfo f in typeof (MainMenu).GetFields ())
			if (f.FieldType == typeof (CustomPanel) && !"Panel_Main Panel_Left Panel_Right".Contains (f.Name))
				((CustomPanel) f.GetValue (menu)).Close ();
		// hidden until the menu shows them
		foreach (string name in new[] { "g_share", "fbshare", "fb_like_btn", "stats_fb_loggedin_panel" })
			GameObject.Find (name).SetActive (false);
		return menu;
	}

	// Gives each public GameObject or component field an object of its own, named after the field.
	// Transforms are left to the scripts, which find them in the scene.
	static Component Fill (Component c)
	{
		foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (f.FieldType == typeof (GameObject))
				f.SetValue (c, new GameObject (f.Name));
			else if (f.FieldType.IsSubclassOf (typeof (Component)) && f.FieldType != typeof (Transform))
				f.SetValue (c, Fill (new GameObject (f.Name).AddComponent (f.FieldType)));
		}
		return c;
	}

	// Runs one command, then one frame.
	public static void Run (MainMenu menu, string line)
	{
		string[] w= line.Split (' ');
		MethodInfo method= typeof (MainMenu).GetMethod (w[0]);
		FieldInfo field= typeof (MainMenu).GetField (w[0]);
		if (w[0] == "show")
			Show (menu);
		else if (w[0] == "key")
			Input.pressed= Enum.Parse<KeyCode> (w[1]);
		else if (w[0] == "tilt")
			Input.acceleration= new Vector3 (float.Parse (w[1]), float.Parse (w[2]), 0f);
		else if (w[0] == "wait")
			for (int i= 1; i < float.Parse (w[1]) * 60 && !Engine.quit; i++)
				Engine.Frame ();
		else if (w[0] == "ad") {
			menu.futureAd.variabila= w[1];
			menu.futureAd.textura= new Texture ();
		} else if (method != null)
			method.Invoke (menu, w.Skip (1).Select (a => (object) int.Parse (a)).ToArray ());
		else if (field != null && field.FieldType == typeof (bool))
			field.SetValue (menu, true);
		else
			Console.WriteLine ("unknown command: " + line);
		Engine.Frame ();
	}

	public static string Open (MainMenu menu)
	{
		return string.Join (" ", typeof (MainMenu).GetFields ().Where (f => f.FieldType == typeof (CustomPanel) && ((CustomPanel) f.GetValue (menu)).transform.position.x != 4f).Select (f => f.Name));
	}

	public static void Show (MainMenu menu)
	{
		Console.WriteLine ("open: " + Open (menu));
		foreach (FieldInfo f in typeof (MainMenu).GetFields ()) {
			object v= f.GetValue (menu);
			if (v is UILabel label)
				Console.WriteLine (f.Name + ": " + label.text);
			if (v is UISlider slider)
				Console.WriteLine (f.Name + ": " + slider.value);
		}
		Console.WriteLine ("active: " + string.Join (" ", GameObject.all.Where (g => g.activeSelf).Select (g => g.name)));
		Vector3 e= menu.main_camera.transform.eulerAngles;
		Console.WriteLine ("camera: pitch " + e.x.ToString ("F1") + ", yaw " + e.y.ToString ("F1"));
	}
}
