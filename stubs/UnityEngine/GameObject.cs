// Stand-in for Unity's GameObject: every one made is in the scene until it is destroyed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public static List<GameObject> all= new List<GameObject> ();
		public List<Component> components= new List<Component> ();
		public Transform transform;
		public bool activeSelf= true;

		public GameObject (string name)
		{
			this.name= name;
			transform= (Transform) AddComponent (typeof (Transform));
			all.Add (this);
		}

		public Component AddComponent (Type type)
		{
			Component c= (Component) Activator.CreateInstance (type);
			c.gameObject= this;
			components.Add (c);
			return c;
		}

		public void SetActive (bool value)
		{
			activeSelf= value;
		}

		// Like Unity's, finds only an active object.
		public static GameObject Find (string name)
		{
			return all.Find (g => g.name == name && g.activeSelf);
		}
	}
}
