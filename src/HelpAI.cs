using UnityEngine;

/// <summary>
/// A letter tile. A tap moves a pool tile to the first empty place of the selected word, or sends
/// a board tile back; the "?" tile opens the hints.
/// </summary>
public class HelpAI : MonoBehaviour {

	public UISprite back;
	public UILabel lb;
	// The tile's place in the selected word, 1 based; 0 while it is in the pool.
	[HideInInspector]
	public int id_in_board = 0;
	[HideInInspector]
	public bool isInGame = true;
	// False for a tile that a hint locked on the board.
	[HideInInspector]
	public bool canTab = true;
	[HideInInspector]
	public float rand_a = 0f;

	Vector3 startPosition;
	bool isVopros = false;

	// setHelp places the tile before its first frame, so this is its place in the pool.
	void Start () {
		startPosition = transform.localPosition;
	}

	public void setInfo (string letter) {
		lb.text = letter;
	}

	public void setToPosition () {
		transform.localPosition = startPosition;
	}

	public void onVoprosStart () {
		isVopros = true;
		rand_a = 5f;
		onVopros ();
	}

	void onVopros () {
		rand_a = -rand_a;
		transform.localEulerAngles = new Vector3 (0, 0, rand_a);
		Invoke ("onVopros", 0.5f);
	}

	public void stopInvokes () {
		CancelInvoke ();
		isVopros = false;
	}

	public void onTab () {
		gameManager gm = gameManager.instanse;
		if (isVopros) {
			gm.onHelp ();
		} else if (isInGame) {
			int _id = gm.selected_id.IndexOf ("0") + 1;
			if (_id > 0) {
				setToBoard (_id);
				gm.onPlayType ();
				checkWord ();
			}
		} else if (canTab) {
			backToPool ();
			gm.onPlayBack ();
		}
	}

	public void setToBoard (int id) {
		gameManager gm = gameManager.instanse;
		id_in_board = id;
		isInGame = false;
		gm.selected_id [id - 1] = lb.text;
		transform.position = ((BoxAI)gm.currentBoxArray [id - 1]).transform.position;
		transform.localEulerAngles = Vector3.zero;
	}

	public void backToPool () {
		gameManager.instanse.selected_id [id_in_board - 1] = "0";
		id_in_board = 0;
		isInGame = true;
		canTab = true;
		setToPosition ();
		transform.localEulerAngles = new Vector3 (0, 0, rand_a);
	}

	/// <summary>
	/// Once no place is empty: a right word wins its boxes and pays, a wrong one sends the unlocked
	/// tiles back.
	/// </summary>
	public void checkWord () {
		gameManager gm = gameManager.instanse;
		if (gm.selected_id.Contains ("0"))
			return;

		if (string.Concat (gm.selected_id.ToArray ()) == gm.selected_word) {
			foreach (BoxAI box in gm.currentBoxArray) {
				box.isWins = true;
				box.setWins ();
			}
			foreach (HelpAI help in gm.helpArray) {
				if (!help.isInGame)
					help.gameObject.SetActive (false);
			}
			gm.addMoneyWord ();
			gm.onPlayGood ();

			bool _isWords = true;
			foreach (BoxAI box in gm.boxArray) {
				if (!box.isWins)
					_isWords = false;
			}
			if (_isWords)
				gm.Invoke ("onStartLevelComplete", 3f);
		} else {
			gm.onPlayWrong ();
			foreach (HelpAI help in gm.helpArray) {
				if (!help.isInGame && help.canTab)
					help.backToPool ();
			}
		}
	}
}
