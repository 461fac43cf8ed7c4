/*
 * Toggles a picture between a small tilted state and an enlarged view on each onTap call,
 * animating it with NGUI TweenPosition and TweenScale over 0.25 s.
 */
using UnityEngine;

public class TuxtureAI : MonoBehaviour {

	public UITexture texture;
	public BoxCollider collider;
	public UILabel water_label;
	public tk2dTextMesh water_label2;
	public string currentWater;

	bool isScale = true;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void onTap(){
		Debug.Log ("tap picture");
		// isScale starts true, so the first call flips it to false and enlarges the picture. While
		// enlarged, the collider grows to 2000 by 2000 and both labels show currentWater, with
		// Commit applying the tk2d text change.
		isScale = !isScale;

		if (!isScale) {
			TweenPosition.Begin (texture.gameObject, 0.25f, new Vector3(95f,143.3f,0f));
			TweenScale.Begin (texture.gameObject, 0.25f, new Vector3(1.9f, 1.9f, 1.9f));
			texture.transform.localEulerAngles = new Vector3 (0, 0, 0);
			collider.size = new Vector3 (2000, 2000, 0);

			water_label.gameObject.SetActive (true);
			water_label2.gameObject.SetActive (true);
			water_label.text = currentWater;
			water_label2.text = currentWater;
			water_label2.Commit ();
		} else {
			TweenPosition.Begin (texture.gameObject, 0.25f, new Vector3(10.76f,13.21f,0f));
			TweenScale.Begin (texture.gameObject, 0.25f, new Vector3(1f, 1f, 1f));
			collider.size = new Vector3 (170, 170, 0);

			water_label.gameObject.SetActive (false);
			water_label2.gameObject.SetActive (false);

			texture.transform.localEulerAngles = new Vector3 (0, 0, 2);
		}


	}
}
