// Stand-in for Unity's PlayerPrefs: each value is a line key=value of PlayerPrefs.txt in the
// current folder, so a saved game lasts from one start to the next and can be written by hand.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string file= "PlayerPrefs.txt";

		static Dictionary<string, string> Read ()
		{
			Dictionary<string, string> prefs= new Dictionary<string, string> ();
			if (File.Exists (file))
				foreach (string[] p in File.ReadLines (file).Select (l => l.Split ('=', 2)).Where (p => p.Length == 2))
					prefs[p[0]]= p[1];
			return prefs;
		}

		public static int GetInt (string key)
		{
			return (int) GetFloat (key);
		}

		public static float GetFloat (string key)
		{
			string v;
			return Read ().TryGetValue (key, out v) ? float.Parse (v, CultureInfo.InvariantCulture) : 0f;
		}

		public static void SetInt (string key, int value)
		{
			Dictionary<string, string> prefs= Read ();
			prefs[key]= value.ToString ();
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}
}
