/*
 * Plays a scripted tutorial in which a pointer (Tap) and letter objects are animated with iTween,
 * each step chained to the next through iTween onComplete callbacks or delayed Invoke calls by
 * method name. The first word runs from onStartTutorial through onMoveW_1 to offMoveW_1, which
 * shows NextWord and waits for onMoveW_2_begin. The second word runs from changeElements through
 * tap6 to tap9, stepped by the countTap counter in onTap, and ends by showing EndTutorial.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {
	public GameObject L1;
	public GameObject L2;
	public GameObject L3;
	public GameObject L4;
	public GameObject L5;
	public GameObject L6;
	public GameObject L7;
	public GameObject L_tt;
	public GameObject L_C;
	public GameObject L_O;
	public GameObject L_T;
	public GameObject L_B;
	public GameObject L_O2;
	public GameObject L_L;
	public GameObject S1;
	public GameObject S1_1;
	public GameObject P1;
	public GameObject S2;
	public GameObject P2;
	public GameObject WS_1;
	public GameObject WS_2;
	public GameObject Tap;
	public GameObject Back;
	public GameObject StartTutorial;
	public GameObject NextWord;
	public GameObject EndTutorial;


	/// <summary>
	/// Counts onTap calls. In the normal flow, calls 1 to 4 only pulse the pointer and calls 5 to 8
	/// each start the next letter step, so adding or removing an onTap callback shifts every later
	/// step.
	/// </summary>
	private int countTap = 0;
	private bool tapOK;

	// Use this for initialization
	void Start () {
		StartTutorial.SetActive(true);
	}

		/// <summary>
		/// Pulses the pointer by shrinking it to half size over 0.15 s; the second tween, delayed
		/// 0.15 s, restores full size.
		/// </summary>
		void onTap(){
			countTap++;
			iTween.ScaleTo (Tap, iTween.Hash ("x", 0.5f, "y", 0.5f,  "time", 0.15f));
			iTween.ScaleTo (Tap, iTween.Hash ("x", 1f, "y", 1f,  "delay", 0.15f, "time", 0.15f));	

			// For example, onStartTutorial, tap_2, tap_3, onMoveW_2 and changeElements each lead
			// to one call, so the fifth call schedules tap6, whose pointer move makes the sixth,
			// and so on up to tap9, which adds none.
			if (countTap == 5) {
				Invoke ("tap6", 0.2f);
			} 
		
			if (countTap == 6 ) {
				Invoke ("tap7", 0.2f);
			} 
		
			if (countTap == 7 ) {
				Invoke ("tap8", 0.2f);
			} 
		
			if (countTap == 8 ) {
				Invoke ("tap9", 0.2f);
			} 



		}

		void tap_noactive(){
			Tap.SetActive (false);
		}

		void tap_active(){
			Tap.SetActive (true);
		}

		public void tap_2(){
			// GameObject.Find finds only active objects, so LettersSet_1 must be active here;
			// offLC fires after the same 0.25 s as the move, hiding L_C as the pointer lands.
			iTween.MoveTo (Tap, iTween.Hash ("x", GameObject.Find ("LettersSet_1").transform.Find ("L_1_1").position.x, "y", GameObject.Find ("LettersSet_1").transform.Find ("L_1_1").position.y, "time", 0.25f, "easetype", iTween.EaseType.linear, "onComplete", "onTap", "oncompletetarget", this.gameObject));
			Invoke ("offLC", 0.25f);
		}

		public void tap_3(){
		iTween.MoveTo (Tap, iTween.Hash ("x", GameObject.Find ("LettersSet_1").transform.Find ("L_7_1").position.x, "y", GameObject.Find ("LettersSet_1").transform.Find ("L_7_1").position.y, "time", 0.25f, "easetype", "linear", "onComplete", "onTap", "oncompletetarget", this.gameObject));
						Invoke ("offLO", 0.25f);
		}


	public void onStartTutorial (){
		StartTutorial.SetActive(false);
		tap_active ();
		iTween.MoveTo (Tap, iTween.Hash ("x", GameObject.Find ("LettersSet_1").transform.Find ("L_5_1").position.x, "y", GameObject.Find ("LettersSet_1").transform.Find ("L_5_1").position.y, "time", 0.5f, "easetype", "linear"));
		Invoke ("onTap", 0.75f);
		Invoke ("onMoveW_1", 1);
	}

	public void onMoveW_1(){
		// The letters start one second apart: L1 at 0 s, L2 at 1 s and L3 at 2 s, each moving for
		// 0.5 s with one full turn, since iTween RotateBy amounts are whole revolutions. When L1
		// and L2 land they trigger tap_2 and tap_3.
		iTween.MoveTo (L1, iTween.Hash ("x", L_C.transform.position.x, "y", L_C.transform.position.y, "time", 0.5f, "easetype", "linear", "onComplete", "tap_2", "oncompletetarget", this.gameObject));
		iTween.RotateBy (L1, iTween.Hash ("z", 1, "time", 0.5f, "easetype", "linear"));


		iTween.MoveTo (L2, iTween.Hash ("x", L_O.transform.position.x, "y", L_O.transform.position.y, "delay", 1, "time", 0.5f, "easetype", "linear", "onComplete","tap_3","oncompletetarget", this.gameObject));
		iTween.RotateBy (L2, iTween.Hash ("z", 1, "delay", 1, "time", 0.5f, "easetype", "linear"));

		iTween.MoveTo (L3, iTween.Hash ("x", L_T.transform.position.x, "y", L_T.transform.position.y, "delay", 2, "time", 0.5f, "easetype", "linear"));
		iTween.RotateBy (L3, iTween.Hash ("z", 1, "delay", 2, "time", 0.5f, "easetype", "linear"));


		Invoke ("offLT", 3);
		Invoke ("offMoveW_1", 3.5f);
	}

	public void offMoveW_1(){
		NextWord.SetActive(true);
		// tapOK is set in onMoveW_2_begin, so the 15 s automatic continue is scheduled only once,
		// and onMoveW_2_begin cancels it when the player presses first.
		if (!tapOK) {
			Invoke ("onMoveW_2_begin", 15);
		}
	}

	public void onMoveW_2_begin(){
		// CancelInvoke with no argument cancels every pending Invoke on this component, including
		// the 15 s automatic call from offMoveW_1.
		CancelInvoke ();
		NextWord.SetActive(false);
		Invoke ("onMoveW_2", 1.5f);
		tapOK = true;
	}
	
	public void onMoveW_2(){
		iTween.MoveTo (Tap, iTween.Hash ("x", GameObject.Find ("WordSet_1").transform.Find ("L_5").position.x, "y", GameObject.Find ("WordSet_1").transform.Find ("L_5").position.y, "time", 0.75f, "easetype", "linear", "onComplete", "onTap", "oncompletetarget", this.gameObject));
		iTween.RotateTo(Tap, iTween.Hash("z", -45f, "time", 0.25f, "easetype", "linear"));

		Invoke ("changeElements", 0.95f);
	}

	void changeElements(){
		S1_1.SetActive (false);
		P1.SetActive (false);
		S2.SetActive (true);
		P2.SetActive (true);
		L3.SetActive (false);
		WS_2.SetActive (true);

		iTween.MoveTo (Tap, iTween.Hash ("x", GameObject.Find ("LettersSet_2").transform.Find ("L_4_1").position.x, "y", GameObject.Find ("LettersSet_2").transform.Find ("L_4_1").position.y, "time", 1f, "easetype", "linear", "onComplete", "onTap", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// Moves L4 to L_B with one full turn, then after 1 s moves the pointer on. That arrival is the
	/// sixth onTap call and schedules tap7, and tap7 and tap8 repeat this pattern for L5 and L6.
	/// </summary>
	void tap6(){

		iTween.MoveTo (L4, iTween.Hash ("x", L_B.transform.position.x, "y", L_B.transform.position.y, "time", 0.75f, "easetype", "linear"));
		iTween.RotateBy (L4, iTween.Hash ("z", 1, "time", 0.75f, "easetype", "linear"));
		iTween.MoveTo (Tap, iTween.Hash ("x", GameObject.Find ("LettersSet_2").transform.Find ("L_3_1").position.x, "y", GameObject.Find ("LettersSet_2").transform.Find ("L_3_1").position.y,"delay", 1f, "time", 0.25f, "easetype",  "linear", "onComplete", "onTap", "oncompletetarget", this.gameObject));
	}

	void tap7(){
		iTween.MoveTo (L5, iTween.Hash ("x", L_O2.transform.position.x, "y", L_O2.transform.position.y, "time", 0.75f, "easetype", "linear"));
		iTween.RotateBy (L5, iTween.Hash ("z", 1, "time", 0.75f, "easetype", "linear"));
		iTween.MoveTo (Tap, iTween.Hash ("x",GameObject.Find ("LettersSet_2").transform.Find ("L_5_1").position.x, "y", GameObject.Find ("LettersSet_2").transform.Find ("L_5_1").position.y, "delay", 1f, "time", 0.25f, "easetype",  "linear", "onComplete", "onTap", "oncompletetarget", this.gameObject));
	}

	void tap8(){
		iTween.MoveTo (L6, iTween.Hash ("x", L_L.transform.position.x, "y", L_L.transform.position.y, "time", 0.75f, "easetype", "linear"));
		iTween.RotateBy (L6, iTween.Hash ("z", 1, "time", 0.75f, "easetype", "linear"));
		iTween.MoveTo (Tap, iTween.Hash ("x",GameObject.Find ("LettersSet_2").transform.Find ("L_8_1").position.x , "y", GameObject.Find ("LettersSet_2").transform.Find ("L_8_1").position.y, "delay", 1f, "time", 0.25f, "easetype",  "linear", "onComplete", "onTap", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// This is the last step: with no pointer move there is no further onTap call, so countTap
	/// stays at 8, and EndTutorial appears 1.5 s later, after L7's 0.75 s move.
	/// </summary>
	void tap9(){
		iTween.MoveTo (L7, iTween.Hash ("x", L_tt.transform.position.x, "y", L_tt.transform.position.y, "time", 0.75f, "easetype", "linear"));
		iTween.RotateBy (L7, iTween.Hash ("z", 1, "time", 0.75f, "easetype", "linear"));
		Invoke ("animComplete", 1.5f);

	}

	void animComplete(){
		EndTutorial.SetActive(true);
	}

	void offLC(){
		L_C.SetActive (false);
	}

	void offLO(){
		L_O.SetActive (false);
	}

	void offLT(){
		L_T.SetActive (false);
	}

	void onBack(){
		Back.SetActive (true);
	}

	public void onSave(){
		// Sets TutSave to 1 and writes PlayerPrefs to disk before loading the scene named level.
		PlayerPrefs.SetInt ("TutSave", 1);
		PlayerPrefs.Save ();
		Application.LoadLevel("level");
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
