/*
 * Shows a promo banner: bannerInGame activates the container, randomly shows one of two named
 * children and stores that child's page address, openGame opens the address and hides everything,
 * and offBanner only hides. GameObject.Find returns only active objects, so "Banner" must be
 * active whenever these run.
 */
using UnityEngine;

public class BannerAI : MonoBehaviour {
	public UITexture Banner;
	public GameObject AllBanner;
	string urlP;
	string urlG;
	string Num;
	int numB;
	int random;
	public static BannerAI instanse;
	// Use this for initialization
	void Start () {
		// Set in Start, so instanse is still null for any caller that runs earlier.
		instanse = this;
		Debug.Log ("Start");
	}

	public void bannerInGame () {
		AllBanner.SetActive (true);
		// Integer Range excludes its upper bound, so this gives only 1 or 2.
		random = UnityEngine.Random.Range (1, 3);
		switch (random) {
			case 1:
				urlG = "https://play.google.com/store/apps/details?id=com.lorraria.pixru";
				GameObject.Find ("Banner").transform.Find ("PW2").gameObject.SetActive (true);
				break;
			case 2:
				urlG = "https://play.google.com/store/apps/details?id=com.lorraria.rebus1";
				GameObject.Find ("Banner").transform.Find ("Rebus").gameObject.SetActive (true);
				break;
		}
	}

	public void offBanner () {
		GameObject.Find ("Banner").transform.Find ("Rebus").gameObject.SetActive (false);
		GameObject.Find ("Banner").transform.Find ("PW2").gameObject.SetActive (false);
		AllBanner.SetActive (false);
	}

	public void openGame () {
		Application.OpenURL (urlG);
		GameObject.Find ("Banner").transform.Find ("Rebus").gameObject.SetActive (false);
		GameObject.Find ("Banner").transform.Find ("PW2").gameObject.SetActive (false);
		AllBanner.SetActive (false);
	}

	// Update is called once per frame
	void Update () {

	}
}
