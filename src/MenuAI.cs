/*
 * Menu scene script. Start stores stage 1 when the saved stage reads 0 and, when no draw is saved
 * yet, draws a level number from the levels resource for each of the 95 stages, saving both.
 * onPlay opens the level scene once the tutorial is saved as done, else the tutorial. onFBShare_1
 * opens a sharing link and pays through gameManager on its first use only.
 */
using UnityEngine;
using System.Xml;

public class MenuAI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("levels") == 0)
			PlayerPrefs.SetInt ("levels", 1);

		// One level of levels.xml for each of the 95 stages.
		if (PlayerPrefs.GetString ("random") == "") {
			XmlDocument xml = new XmlDocument ();
			xml.LoadXml (((TextAsset)Resources.Load ("levels")).text);
			int _count = xml.DocumentElement.ChildNodes.Count;
			string _random = "";
			for (int i=1; i<=95; i++) {
				// Range excludes its upper bound, so each entry is 1 to _count; with two levels in
				// the resource each entry is 1 or 2.
				_random += Random.Range (1, _count + 1).ToString ();
				if (i < 95)
					_random += ",";
			}
			PlayerPrefs.SetString ("random", _random);
		}
		PlayerPrefs.Save ();
	}

	public void onPlay () {
		if (PlayerPrefs.GetInt ("TutSave") == 1) {
			Application.LoadLevel ("level");
		} else {
			Application.LoadLevel ("tutorial");
		}
	}

	public static void onFBShare_1 () {
		Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdeveloper%3Fid%3DIxlara%2527s%2BGames");
		if (PlayerPrefs.GetInt ("fbshare") != 1) {
			PlayerPrefs.SetInt ("fbshare", 1);
			PlayerPrefs.Save ();
			gameManager.instanse.addMoneyForShare ();
		}
	}
}
