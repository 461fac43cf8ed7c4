using UnityEngine;
using System.Collections;

/// <summary>
/// A letter box of the grid. A tap picks a word through it; a won or hinted box stays open, so a
/// crossing word gets its letter.
/// </summary>
public class BoxAI : MonoBehaviour {

	public UILabel lb;
	[HideInInspector]
	public int _X;
	[HideInInspector]
	public int _Y;
	[HideInInspector]
	public bool isWins = false;
	[HideInInspector]
	public bool isOpen = false;

	string letter;
	// The numbers of the words that run through this box.
	ArrayList words = new ArrayList ();

	/// <summary>
	/// A cell is the letter and the word numbers, joined by dots, as "О.1.3".
	/// </summary>
	public void setInfo (string cell) {
		words = gameManager.instanse.Split (cell, ".");
		letter = words [0].ToString ();
		words.RemoveAt (0);
		lb.text = letter;
	}

	ArrayList getWord (int number) {
		ArrayList _boxes = new ArrayList ();
		foreach (BoxAI box in gameManager.instanse.boxArray) {
			if (box.words.Contains (number.ToString ()))
				_boxes.Add (box);
		}
		return _boxes;
	}

	bool isWordWins (int number) {
		foreach (BoxAI box in getWord (number)) {
			if (!box.isWins)
				return false;
		}
		return true;
	}

	public void onTab () {
		gameManager gm = gameManager.instanse;
		// Where two words through the box are unsolved, the one not selected now is picked.
		int _number = 0;
		foreach (string w in words) {
			int n = int.Parse (w);
			if (!isWordWins (n) && (_number == 0 || n != gm.type_number))
				_number = n;
		}
		if (_number == 0)
			return;

		gm.type_number = _number;
		gm.currentBoxArray = getWord (_number);
		gm.selected_word = "";
		foreach (BoxAI box in gm.currentBoxArray)
			gm.selected_word += box.letter;
		gm.selected_id.Clear ();

		gm.texture.mainTexture = (Texture)Resources.Load (gm.wordArray [_number - 1].ToString ());
		gm.texCont.currentWater = gm.waterArray [_number - 1].ToString ();
		gm.displayHelp ();
	}

	public void setWins () {
		lb.gameObject.SetActive (true);
		isOpen = true;
	}

	/// <summary>
	/// Opens the box. In the selected word a free tile with the box's letter is locked on it, and
	/// a full word is checked as if typed.
	/// </summary>
	public void setHelps () {
		isOpen = true;
		gameManager gm = gameManager.instanse;
		int _id = gm.currentBoxArray.IndexOf (this) + 1;
		if (_id == 0)
			return;

		HelpAI _help = gm.getHelpByID (_id);
		if (_help != null)
			_help.backToPool ();

		// A free tile with the same letter is taken first; else any free letter tile gets it.
		_help = null;
		foreach (HelpAI help in gm.helpArray) {
			if (help.isInGame && help.gameObject.activeSelf && help.lb.text != "?" && (_help == null || help.lb.text == letter))
				_help = help;
		}
		_help.setInfo (letter);
		_help.canTab = false;
		_help.setToBoard (_id);
		_help.checkWord ();
	}
}
