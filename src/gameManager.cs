/*
 * Runs one level of a word-grid puzzle scene. Start reads the saved level number and maps it
 * through a comma-separated order stored in PlayerPrefs to a record in the levels XML resource.
 * From that record it builds a grid of box tiles and a 4-by-4 pool of letter tiles. PlayerPrefs
 * holds money, score, progress and achievement counters, and each method that changes them saves
 * at once. Two self-rescheduling Invoke loops count level seconds and drain the score until
 * onLevelComplete cancels them. Four paid hints spend coins and feed counters that ReachAchLevComp
 * turns into achievements at completion.
 */
using UnityEngine; 
using System.Collections; 
using System.Xml; 
 
public class gameManager : MonoBehaviour { 
	
	public GameObject container; 
	public GameObject help_container; 
 
	/// <summary>
	/// Set in Start only when a playable level loads. When the saved level is past 95, it stays
	/// unset.
	/// </summary>
	public static gameManager instanse; 
	[HideInInspector]
	public string selected_word; 
	[HideInInspector]
	public int type_number; 
 
	public UITexture texture; 
	public TuxtureAI texCont; 
	public UILabel Level_Number; 
	public UILabel Money_Number; 
	public static bool isPauseGame = false; 
	[HideInInspector]
	public bool isPauseMenu = false; 
	public GameObject podMenu; 
	public UISprite muteBack; 
	public static bool bMute=false; 
	public GameObject help; 
 
	public UILabel complete_money; 
	public UILabel complete_score; 
	public GameObject levelComplete;

	public GameObject MoreGamess;
	public UISprite FBShare;
	public UISprite GC;
	public UISprite GC_LevCompl;
	public UISprite Money_LC;

	public GameObject momneyParticle; 
	public UILabel help_money; 
	/// <summary>
	/// Read at indexes 0 to 3 by onFirst, onSecond, onThird and onFours, so it needs at least four
	/// entries.
	/// </summary>
	public int[] prices;
	/// <summary>
	/// The 1-based XML record index that loadXML picks for currentLevel from the "random" order.
	/// </summary>
	public int hide_level = 0;

	/// <summary>
	/// Seconds of play counted by startTimer. A value of 600 or more at completion grants the time
	/// achievement.
	/// </summary>
	private int LevelTime = 0;

	/// <summary>
	/// Cycles 1, 2, 3 as the pause menu opens, choosing which tip to show. It returns to 0 after
	/// the third.
	/// </summary>
	private int CountPause = 0;

	public GameObject Help_1;
	public GameObject Help_2;
	public GameObject Help_3;
 
	public UILabel errorUnityAds;
	public UILabel errorAdColonyAds;

	/// <summary>
	/// After loadXML this holds the level body, 80 entries read row by row by setGrid, where "0"
	/// means no box.
	/// </summary>
	public ArrayList levelArray = new ArrayList(); 
	[HideInInspector]
	public ArrayList boxArray = new ArrayList(); 
	[HideInInspector]
	public ArrayList waterArray = new ArrayList(); 
	[HideInInspector]
	public ArrayList wordArray = new ArrayList(); 
	[HideInInspector]
	public ArrayList helpArray = new ArrayList(); 
	[HideInInspector]
	public ArrayList currentBoxArray = new ArrayList(); 
	[HideInInspector]
	public ArrayList selected_id = new ArrayList(); 
 
	private XmlDocument xmlSave = new XmlDocument(); 
	/// <summary>
	/// Starts at 1000 on each scene load and loses one per second, down to 0. onLevelComplete adds
	/// it to the saved total.
	/// </summary>
	private int score=1000; 
 
	/// <summary>
	/// Static, so it keeps counting across scene reloads. Every third completion calls the
	/// level-complete ad hook and resets it.
	/// </summary>
	public static int adMobTicker=0; 
 
	//Sound 
	public AudioClip s_complete; 
	public AudioClip s_type; 
	public AudioClip s_wrong; 
	public AudioClip s_good_word;
	public AudioClip s_back;
	/// <summary>
	/// Static and 1-based. Start overwrites it from the "levels" key.
	/// </summary>
	public static int currentLevel=1; 
	public static string language = "RUS";
	public GameObject playVideoBtn;

	public UILabel text_video;
	public GameObject Video_text;

	/// <summary>
	/// Set by any paid hint. At completion it decides whether the no-help streak in "use" grows or
	/// resets.
	/// </summary>
	private bool Used = false;
	/// <summary>
	/// Uses of the first hint on this level, mirrored in the "FirstHelpOnLev" key.
	/// </summary>
	private int FirstHelpOnLev = 0; 
	// Use this for initialization 
	void Start () {  
		currentLevel = PlayerPrefs.GetInt ("levels");
		RevMobItem.instanse.CreateBanner1();

		if (currentLevel > 95) {
						GameObject.Find ("Center").transform.Find ("GameComplete").gameObject.SetActive (true);
						} else {
		
						instanse = this; 
						loadXML ();
						setGrid (); 
						setHelp (); 
 
						Invoke ("setRandomTap", 0.2f); 
 
						updateMoney (); 
						updateMute ();
 
						podMenu.SetActive (false); 
						help.SetActive (false); 
						
						levelComplete.SetActive (false); 
						
						MoreGamess.SetActive (false);
										
						scoreTick (); 

						startTimer ();
 
						// Resets the per-level first-hint count each time the scene starts, so the
						// four uses onFirst counts toward must fall on one level.
						PlayerPrefs.SetInt ("FirstHelpOnLev",0);
						PlayerPrefs.Save ();
				} 
	} 
 
	/// <summary>
	/// Reschedules itself every second. Invoke runs on scaled time, so Time.timeScale 0 in onPause
	/// halts this and scoreTick.
	/// </summary>
	void startTimer(){ 
		LevelTime++; 
		Invoke ("startTimer",1);
	} 
	public void showUnityAds(){ 
		Debug.Log("unityAdsIsAvailable="+UnityEngine.Advertisements.Advertisement.IsReady()); 
		if(UnityEngine.Advertisements.Advertisement.IsReady()) { 
			AdsAI.showUnityAds(); 
		} 
	} 
 
	void onShowChartboostLevComp(){ 
		Debug.Log ("Chartboost.showInterstitial");
	} 
 
	public void onPlayComplete(){ 
		this.GetComponent<AudioSource>().PlayOneShot(s_complete); 
	} 
	public void onPlayType(){ 
		this.GetComponent<AudioSource>().PlayOneShot(s_type); 
	} 
	public void onPlayWrong(){ 
		this.GetComponent<AudioSource>().PlayOneShot(s_wrong); 
	} 
	public void onPlayGood(){ 
		this.GetComponent<AudioSource>().PlayOneShot(s_good_word); 
	} 	
	public void onPlayBack(){ 
		this.GetComponent<AudioSource>().PlayOneShot(s_back); 
	} 
 
 
	public void buyMoney(){
				ServiceAI.buyItem ("buy500coin"); 
	} 
	
 
	public void onShowAchievements(){ 
		ServiceAI.instanse.onShowAchievements(); 
	} 
 
	/// <summary>
	/// Example: finishing after 250 unpaused seconds leaves a score of 750, and anything past 1000
	/// seconds leaves 0.
	/// </summary>
	void scoreTick(){ 
		score--; 
		if (score<0) 
			score=0; 
 
		Invoke ("scoreTick", 1); 
	} 
 
	/// <summary>
	/// Adds 10 coins, saves, refreshes the label, then spawns the coin particle at the money label,
	/// 0.08 nearer in z.
	/// </summary>
	public void addMoneyWord(){
		int _money = PlayerPrefs.GetInt("money");
		_money+=10;
		PlayerPrefs.SetInt("money",_money);
		PlayerPrefs.Save();
		updateMoney();  
		GameObject _particle = (GameObject)Instantiate(momneyParticle);
		Vector3 _p = Money_Number.transform.position;
		_p.z-=0.08f;
		_particle.transform.position = _p;
	} 
	
	public void addMoneyForShare(){
		int _money = PlayerPrefs.GetInt("money");
		_money+=250;
		PlayerPrefs.SetInt("money",_money);
		PlayerPrefs.Save();
		updateMoney(); 
	} 
 
 
	
	void onStartLevelComplete(){ 
		onLevelComplete(); 
	} 
 
	
	/// <summary>
	/// AchLev is the number of levels completed, so each switch case fires only on that exact
	/// count. Each hint key stops at 5; reaching 5 reports the achievement once and moves the key
	/// to 6, so it never matches again.
	/// </summary>
	void ReachAchLevComp(int AchLev){ 

		switch (AchLev) {
		case 10: 		
				ServiceAI.instanse.onAchivementReached (ServiceAI.instanse.Ach10Lev);
			break;
		case 25: 		
				ServiceAI.instanse.onAchivementReached (ServiceAI.instanse.Ach25Lev);
			break;
		case 50: 		
				ServiceAI.instanse.onAchivementReached (ServiceAI.instanse.Ach50Lev);
			break;
		case 80: 		
				ServiceAI.instanse.onAchivementReached (ServiceAI.instanse.Ach80Lev);
			break;
		}

		if (PlayerPrefs.GetInt("First") == 5) { 
			ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchFirst_5);
			PlayerPrefs.SetInt("First",6);
			PlayerPrefs.Save();
		}

		if (PlayerPrefs.GetInt("Second") == 5) { 
			ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchSecond_5);
			PlayerPrefs.SetInt("Second",6);
			PlayerPrefs.Save();
		}

		if (PlayerPrefs.GetInt ("Third") == 5) {
			ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchThird_5);
			PlayerPrefs.SetInt("Third",6);
			PlayerPrefs.Save();
		}

		if (PlayerPrefs.GetInt ("Fours") == 5) {
			ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchFours_5);
			PlayerPrefs.SetInt("Fours",6);
			PlayerPrefs.Save();
		}

		// A level with no paid hint extends the streak; for example, the third such level in a row
		// reports the 3 milestone. Any hint use resets the streak to 0.
		if (!Used) {
			int _UseComplete = PlayerPrefs.GetInt("use")+1;
			PlayerPrefs.SetInt("use",_UseComplete);
			PlayerPrefs.Save();
	
			switch(_UseComplete){
			case 3:
				ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchNoHelp_3);
				break;
			case 5:
				ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchNoHelp_5);
				break;
			case 10:
				ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchNoHelp_10);
				break;
			case 15:
				ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchNoHelp_15);
				break;
			case 20:
				ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchNoHelp_20);
				break;
			case 25:
				ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchNoHelp_25);
				break;
			}
		} else {
			PlayerPrefs.SetInt("use",0);
			PlayerPrefs.Save();	
		}
 
		// 600 seconds is ten minutes of unpaused play.
		if (LevelTime >= 600) {
			ServiceAI.instanse.onAchivementReached(ServiceAI.instanse.AchTime1);
		}

		if (FirstHelpOnLev == 4) {
			ServiceAI.instanse.onAchivementReached (ServiceAI.instanse.AchHelpOnLev);
		}
	} 
 
	/// <summary>
	/// CancelInvoke stops startTimer, scoreTick and any pending completion call, so the score read
	/// below is frozen. The running total is saved before it is submitted.
	/// </summary>
	public void onLevelComplete(){ 
		GC_LevCompl.spriteName = "Android_game_center";
		int _count = waterArray.Count;
		// A water list of 9 or 10 entries picks the reward sprite. Other counts leave the sprite
		// as it was.
		if (_count == 9) {
			Money_LC.spriteName = "90"; 
		} else if (_count == 10) {
			Money_LC.spriteName = "100"; 
		}
		MoreGamess.SetActive(true);
		// Saves the next level before the panel shows, so progress is kept even if the player
		// leaves from here.
		PlayerPrefs.SetInt ("levels", currentLevel + 1); 
		// AchLev is read before it is incremented, so ReachAchLevComp gets it plus one, the count
		// of levels finished with this one. A milestone such as 10 fires on the tenth completion.
		int _AchLevelComp = PlayerPrefs.GetInt ("AchLev");
		PlayerPrefs.SetInt ("AchLev", _AchLevelComp + 1);
		CancelInvoke (); 
		levelComplete.SetActive (true); 
		int _score = PlayerPrefs.GetInt ("score"); 
		_score += score; 
		PlayerPrefs.SetInt ("score", _score); 
		PlayerPrefs.Save (); 
		complete_score.text = score.ToString (); 
		complete_money.text = PlayerPrefs.GetInt ("money").ToString (); 
		
		ServiceAI.instanse.onSubmitScore (_score);
		
		onPlayComplete (); 
		
		ReachAchLevComp (_AchLevelComp + 1);

		if (PlayerPrefs.GetInt("fbshare") == 1) {
			GameObject.Find("level_complete").transform.Find("CoinForShare").gameObject.SetActive(false);
		}
 
		// Every 20th level shows a banner and every 25th asks for a rating.
		if (currentLevel % 20 == 0) 
			BannerAI.instanse.bannerInGame (); 
 
		if (currentLevel % 25 == 0) { 
			ServiceAI.rateMe (); 
		} 
 
		adMobTicker++;
		if (adMobTicker==3){
			adMobTicker=0;
			onShowChartboostLevComp();
						} 
			 
	} 

	public void FBook(){ 
		MenuAI.onFBShare_1 ();		
	} 
	
	public void onMoreGames(){ 
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Ixlara%27s+Games"); 
 
	} 
 
	/// <summary>
	/// Reveals and wins every current box, then hides all 16 letter tiles. The i == 1 branch runs
	/// the all-boxes-won check once, and a full board schedules completion 3 seconds later.
	/// </summary>
	public void onFirst(){ 
		
		int _money = PlayerPrefs.GetInt ("money");
		if (_money >= prices [0]) {
			_money -= prices [0];
			PlayerPrefs.SetInt ("money", _money);
			PlayerPrefs.Save ();
			updateMoney ();
			onBackHelp ();
			foreach (BoxAI box in currentBoxArray) {
				box.lb.gameObject.SetActive (true);
				box.isWins = true;
				box.setWins ();
			} 
		
			for (int i=1; i<=helpArray.Count; i++) { 
				HelpAI help = (HelpAI)helpArray [i - 1]; 
				help.isInGame = true; 
				help.id_in_board = 0; 
				
				help.transform.localScale = new Vector3 (1, 1, 1); 
				help.setToPosition (); 
				help.gameObject.SetActive (false); 
				
				if (i == 1) { 
					bool _isWords = true; 
					
					foreach (BoxAI box in boxArray) { 
						if (!box.isWins) { 
							_isWords = false; 
						} 
					} 
					
					if (_isWords) { 
						Invoke ("onStartLevelComplete", 3f);					
					} 
				} 
			} 

			// Capped at 5 so ReachAchLevComp sees exactly 5 once.
			if (PlayerPrefs.GetInt ("First") < 5) {
				int _FirstHelp = PlayerPrefs.GetInt ("First") + 1;
				PlayerPrefs.SetInt ("First", _FirstHelp);
				PlayerPrefs.Save ();
			}

			Used = true;

			// Example: the fourth first-hint use on one level makes FirstHelpOnLev 4 and sets the
			// complete flag, so later levels never count again. ReachAchLevComp checks the field,
			// not the key.
			if ((PlayerPrefs.GetInt ("FirstHelpOnLev_Complete") != 1) && (PlayerPrefs.GetInt ("FirstHelpOnLev") <= 4)) {
				FirstHelpOnLev = PlayerPrefs.GetInt ("FirstHelpOnLev") + 1;
				PlayerPrefs.SetInt ("FirstHelpOnLev", FirstHelpOnLev);
				PlayerPrefs.Save ();
				
				if (FirstHelpOnLev == 4) {
					PlayerPrefs.SetInt ("FirstHelpOnLev_Complete", 1);
					PlayerPrefs.Save ();
				}
			}
		}
	} 
 
	/// <summary>
	/// Each current box gets a hint with a 20 percent chance, so a purchase can reveal nothing.
	/// </summary>
	public void onSecond(){ 

		int _money = PlayerPrefs.GetInt ("money");
		if (_money >= prices [1]) {
			_money -= prices [1];
			PlayerPrefs.SetInt ("money", _money);
			PlayerPrefs.Save ();
			updateMoney ();
			onBackHelp ();
			foreach (BoxAI box in currentBoxArray) {
				if (getChans (20))
					box.setHelps ();
			} 

			if (PlayerPrefs.GetInt ("Second") < 5) {
				int _SecondHelp = PlayerPrefs.GetInt ("Second") + 1;
				PlayerPrefs.SetInt ("Second", _SecondHelp);
				PlayerPrefs.Save ();
			}

			Used = true;
		}
	} 
	
	/// <summary>
	/// Always helps the first box of the current selection.
	/// </summary>
	public void onThird(){ 

		int _money = PlayerPrefs.GetInt ("money");
		if (_money >= prices [2]) {
			_money -= prices [2];
			PlayerPrefs.SetInt ("money", _money);
			PlayerPrefs.Save ();
			updateMoney ();
			onBackHelp ();

			BoxAI box = (BoxAI)currentBoxArray [0]; 
			box.setHelps (); 

			if (PlayerPrefs.GetInt ("Third") < 5) {
				int _ThirdHelp = PlayerPrefs.GetInt ("Third") + 1;
				PlayerPrefs.SetInt ("Third", _ThirdHelp);
				PlayerPrefs.Save ();
			}

			Used = true;
		}



	} 
	
	/// <summary>
	/// Helps one random box. Random.Range with int arguments excludes Count.
	/// </summary>
	public void onFours(){



		int _money = PlayerPrefs.GetInt ("money");
		if (_money >= prices [3]) {
			_money -= prices [3];
			PlayerPrefs.SetInt ("money", _money);
			PlayerPrefs.Save ();
			updateMoney ();
			onBackHelp ();
			BoxAI box = (BoxAI)currentBoxArray [Random.Range (0, currentBoxArray.Count)]; 
			box.setHelps (); 

			if (PlayerPrefs.GetInt ("Fours") < 5) {
				int _FoursHelp = PlayerPrefs.GetInt ("Fours") + 1;
				PlayerPrefs.SetInt ("Fours", _FoursHelp);
				PlayerPrefs.Save ();
			}

			Used = true;
		}






		
	} 
 
	/// <summary>
	/// The video button shows only when an ad is ready. Otherwise the text explaining why takes its
	/// place.
	/// </summary>
	public void onHelp(){ 
		help.SetActive (true); 
		help_money.text = PlayerPrefs.GetInt ("money").ToString (); 
		
		if (UnityEngine.Advertisements.Advertisement.IsReady()) {
			playVideoBtn.SetActive(true);
			Video_text.SetActive(false);
		} else {
			playVideoBtn.SetActive(false);
			Video_text.SetActive(true);
		}
		
	} 
	public void onBackHelp(){ 
		help.SetActive (false); 
	} 
 
	public void onResume(){ 
		onPause (); 
	} 
 
	public void onBack(){ 
		Application.LoadLevel (1); 
	} 
 
	public void onLeaderBoard(){ 
		ServiceAI.instanse.onShowLeaderboard (); 
	} 
 
 
 
 
	/// <summary>
	/// Reapplies the static bMute after a scene load. onMute flips the flag and applies the same
	/// two states.
	/// </summary>
	public void updateMute(){ 
		if (bMute) {
			AudioListener.volume = 0f; 
			muteBack.spriteName="muteX";
			
		} 
		else { 
			AudioListener.volume = 1f; 
			muteBack.spriteName="mute)";
			
		} 
	} 
 
	public void onMute(){ 
		bMute=!bMute; 
		if (bMute) {
			AudioListener.volume = 0f; 
			muteBack.spriteName="muteX";		
		} 
		else { 
			AudioListener.volume = 1f; 
			muteBack.spriteName="mute)";		
		} 
	} 
 
	public void onTapJoy(){ 
 
	} 
 
	/// <summary>
	/// Each opening advances the tip cycle 1, 2, 3, then back to 1. Setting timeScale to 0 freezes
	/// the scaled Invoke loops until the menu closes.
	/// </summary>
	public void onPause(){ 
		isPauseMenu = !isPauseMenu;
		if (isPauseMenu) {
			CountPause ++ ;
			podMenu.SetActive (true);
			GameObject.Find ("Center").transform.Find ("TipsContainer").gameObject.SetActive (true);
			switch (CountPause) {
			case 1:
				Help_1.SetActive (true);
				break;
			case 2:
				Help_2.SetActive (true);
				break;
			case 3:
			Help_3.SetActive (true);
			CountPause = 0;
				break;
			}

			Level_Number.text = currentLevel.ToString ();

			if (PlayerPrefs.GetInt("fbshare") == 1) {
				GameObject.Find("podMenu").transform.Find("CoinForShare").gameObject.SetActive(false);
			}

			GC.spriteName = "Android_game_center";

			Time.timeScale = 0;

		} else {
			podMenu.SetActive (false);
			Help_1.SetActive (false);
			Help_2.SetActive (false);
			Help_3.SetActive (false);

			GameObject.Find ("Center").transform.Find ("TipsContainer").gameObject.SetActive (false);
			Time.timeScale = 1;
		}
		updateMute();
	} 
 
	void updateMoney(){ 
 
		int _money = PlayerPrefs.GetInt ("money");
		Money_Number.text = _money.ToString (); 
 
	} 
 
	/// <summary>
	/// Taps one random box so the level starts with a selection. boxArray must not be empty.
	/// </summary>
	void setRandomTap(){ 
		BoxAI _box = (BoxAI)boxArray [Random.Range (0, boxArray.Count)]; 
		_box.onTab (); 
	} 
 
 
 
	/// <summary>
	/// Builds 16 tiles row by row 37 units apart, so helpArray index is (j-1)*4 + (i-1). For
	/// example, i=1, j=1 lands at (-123.389, 128.291).
	/// </summary>
	void setHelp(){ 
		for (int j=1; j<=4; j++) { 
			for (int i=1; i<=4; i++) { 
				GameObject g = (GameObject)Instantiate (Resources.Load ("gui/help")); 
				g.transform.parent = help_container.transform; 
				Vector3 pos = new Vector3 (-160.389f + i * 37f, 165.291f - j * 37f, -19.86f); 
				g.transform.localPosition = pos; 
				g.transform.localScale = new Vector3 (1, 1, 1); 
				HelpAI help = (HelpAI)g.GetComponent ("HelpAI"); 
				helpArray.Add (help); 
			} 
		} 
	} 
 
	/// <summary>
	/// "random" holds a comma list of record numbers. Example: "5,2,9" at level 2 gives hide_level
	/// 2, which reads ChildNodes[1] of the root levels element.
	/// </summary>
	void loadXML(){ 
		string _random = PlayerPrefs.GetString ("random"); 
		Debug.Log ("random ="+_random);
		ArrayList _levelOrder = Split(_random,",");	
 
		hide_level = int.Parse(_levelOrder[currentLevel-1].ToString()); 
 
		TextAsset xml = (TextAsset)Resources.Load ("levels"); 
		xmlSave.LoadXml (xml.text); 
		XmlNodeList nodeList = xmlSave.SelectNodes ("levels"); 
		string _body = nodeList [0].ChildNodes [hide_level - 1].Attributes.GetNamedItem ("body").Value; 
		string _pic = nodeList [0].ChildNodes [hide_level - 1].Attributes.GetNamedItem ("pic").Value; 
		string _water = nodeList [0].ChildNodes [hide_level - 1].Attributes.GetNamedItem ("water").Value; 
		waterArray = Split (_water, ","); 
		levelArray = Split (_body, ","); 
		wordArray = Split (_pic, ","); 
 
	} 
 
	/// <summary>
	/// Walks 8 rows by 10 columns with _t from 1 to 80. _X gets the row and _Y the column. Example:
	/// j=1, i=1 sits at (-176, 186.4), with 34 units between boxes.
	/// </summary>
	void setGrid(){ 
		int _t = 0; 
		for (int j=1; j<=8; j++) { 
			for (int i=1; i<=10; i++) { 
				_t++; 
				if (levelArray [_t - 1].ToString () != "0") { 
					GameObject g = (GameObject)Instantiate (Resources.Load ("gui/box")); 
					g.transform.parent = container.transform; 
					Vector3 pos = new Vector3 (-210f + i * 34f, 220.4f - j * 34f, 0f); 
					g.transform.localPosition = pos; 
					g.transform.localScale = new Vector3 (1, 1, 1); 
					BoxAI box = (BoxAI)g.GetComponent ("BoxAI"); 
					boxArray.Add (box); 
					box._X = j; 
					box._Y = i; 
					box.setInfo (levelArray [_t - 1].ToString ()); 
				} 
			} 
		} 
	} 
	/// <summary>
	/// Scans every tile and returns the last match, or null when none has that id.
	/// </summary>
	public HelpAI getHelpByID(int id){ 
		HelpAI _helpAI = null; 
		foreach(HelpAI help in helpArray){ 
			if (help.id_in_board == id){ 
				_helpAI = help; 
			}
		} 
		return _helpAI; 
	} 
 
	bool randomBool(){ 
		if (Random.value >= 0.5) 
		{ 
			return true;				
		} 
		return false; 
	} 
 
		/// <summary>
		/// Pads the word with random letters to 11 tiles when it has 7 letters or fewer, otherwise
		/// to 15. Example: a 5-letter word gives 11 letters plus the "?" tile, 12 of the 16 tiles.
		/// </summary>
		public void displayHelp(){ 
		ArrayList _text = new ArrayList();		 
		for (int ss=1; ss<=selected_word.Length; ss++) { 
			_text.Add(selected_word[ss-1].ToString()); 
			selected_id.Add ("0"); 
		} 
 
		Debug.Log ("le="+_text.Count); 
 
		if (_text.Count <= 7) { 
			int _extra = 11 - _text.Count; 
			for (int n =0; n < _extra; n++) { 
				Debug.Log("add");
				_text.Add (addRandomWord()); 
			} 
		} else { 
			int _extra = 15 - _text.Count; 
			for (int n=0; n < _extra; n++) { 
				Debug.Log("add");
				_text.Add (addRandomWord()); 
			} 
		} 
 
		_text = reshuffle (_text); 
 
		// Hides and resets all 16 tiles first, so tiles left from a longer word do not stay
		// visible.
		for (int i=1; i<=helpArray.Count; i++) { 
			HelpAI help = (HelpAI)helpArray [i - 1]; 
			help.isInGame = true; 
			help.id_in_board = 0;
			help.canTab = true;
			help.back.spriteName = "box_help";
			help.transform.localScale = new Vector3 (1, 1, 1); 
			help.setToPosition (); 
			help.gameObject.SetActive (false); 
		} 
 
		 
		bool _tiltLeft = randomBool (); 
			// The loop runs one step past the letters so that the last tile becomes the "?" tile.
			// _tiltLeft flips on each tile, so neighbouring tiles tilt 4 to 7 degrees in opposite
			// directions. Random.Range with int arguments excludes 8.
			for (int i=1; i<=_text.Count+1; i++) { 
				_tiltLeft=!_tiltLeft;
				HelpAI help = (HelpAI)helpArray [i - 1]; 
				help.transform.eulerAngles = new Vector3(0,0,0);
				help.canTab = true;
				help.isInGame = true; 
				help.gameObject.SetActive (true); 
				help.stopInvokes();
				if (i == _text.Count+1) {
					help.setInfo("?");
					help.onVoprosStart();
				}else{
					help.setInfo (_text[i-1].ToString()); 
				
					float _rz = 0f;
					if (_tiltLeft) {
						_rz = Random.Range (4, 8);
					} else {
						_rz = Random.Range (4, 8);
						_rz*=-1;
					}
					help.rand_a = _rz;
					help.transform.localEulerAngles = new Vector3(0,0,_rz);
			} 
		}
			// After dealing, refreshes hint marks on the boxes that are open.
			foreach (BoxAI _box in currentBoxArray) {
				if (_box.isOpen)
						_box.setHelps ();
			}
			} 
 
	public bool getChans(float percent){ 
		// This returns true with a chance of about percent in 100. _roll lies in [0.1, 100], so
		// percent 20 succeeds about 20 percent of the time, and percent 0 never succeeds.
		float _roll = Random.Range (0.1f, 100f); 
		if (percent > _roll) { 
			return true; 
		} 
		return false; 
	} 
 
 
		public void onMenuFromComplete(){
				Application.LoadLevel(1);
				} 
			
		public void RateFromGameComplete(){
			ServiceAI.RateOnGameComplete();
			} 
			
		
		public void BannerFromGameCompleteRebus(){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorraria.rebus1");
		} 
		public void BannerFromGameCompleteWP2ru(){
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorraria.wordvspicture");
		} 
		
		public void ConfirmationReset(){
			GameObject.Find ("Center").transform.Find ("GameComplete").gameObject.SetActive (false);
			GameObject.Find ("Center").transform.Find ("AcceptReset").gameObject.SetActive (true);
		}
		
		public void CancelReset(){
			GameObject.Find ("Center").transform.Find ("GameComplete").gameObject.SetActive (true);
			GameObject.Find ("Center").transform.Find ("AcceptReset").gameObject.SetActive (false);
		}
		
		/// <summary>
		/// Sets saved progress to 0 and loads scene 1.
		/// </summary>
		public void ResetForGameComplete(){
				PlayerPrefs.SetInt ("Updade1", 1);
				PlayerPrefs.SetInt ("levels", 0);
				PlayerPrefs.Save ();
				Application.LoadLevel (1);
		}
	/// <summary>
	/// Level 95 is the last one, so it shows the game-complete panel instead. Otherwise the reload
	/// makes Start reread "levels", which onLevelComplete already set to the next level.
	/// </summary>
	public void onNext(){ 
		if (currentLevel == 95) {
			GameObject.Find ("Center").transform.Find ("GameComplete").gameObject.SetActive (true);
			levelComplete.SetActive(false);
			MoreGamess.SetActive(false);
		}else{
		currentLevel++;
		RevMobItem.instanse.HideBanner();
		Application.LoadLevel (Application.loadedLevel); 
		}
	} 
 
	/// <summary>
	/// A Fisher-Yates shuffle. Position t swaps with a random index from t to the end, so each
	/// order is equally likely.
	/// </summary>
	ArrayList reshuffle(ArrayList texts)  
	{ 
		for (var t = 0; t < texts.Count; t++) 
		{ 
			var tmp = texts[t].ToString(); 
			
			var r = Random.Range(t, texts.Count); 
			texts[t] = texts[r]; 
			texts[r] = tmp; 
		} 
		return texts; 
	} 
 
	/// <summary>
	/// Emits a field at each separator and one at the end. "1,,2" gives "1", "", "2", and an empty
	/// string gives a single empty entry. An empty separator yields each character, plus a final
	/// empty entry.
	/// </summary>
	public ArrayList Split(string sStr, string sSep) 
	{ 
		string s=string.Empty; 
		bool bEnd=false; 
		int i=0; 
		ArrayList _text = new ArrayList(); 
		while(!bEnd) 
		{ 
			if(i==sStr.Length)//last character 
			{ 
				_text.Add(s); 
				s=string.Empty; 
				bEnd=true; 
			}else if(sStr.Substring(i,1)==sSep)//is sep 
			{ 
				_text.Add(s); 
				
				s=string.Empty; 
			}else//normal char 
			{ 
				s+=sStr[i]; 
				if(sSep==string.Empty)//special case separator is empty 
				{ 
					_text.Add(s); 
					s=string.Empty; 
				} 
			} 
			i++; 
		} 
		return _text;	 
	} 
 
	/// <summary>
	/// Picks a letter from the array for the current language. Any other language value returns
	/// "a".
	/// </summary>
	string addRandomWord(){ 
		string strRandom = "a"; 
		
		string[] RUS = { "Й", "Ц", "У", "К", "Е", "Н", "Г", "Ш", "Щ", "З", "Х", "Ф", "Ы", "В", "А", "П", "Р", "О", "Л", "Д", "Я", "Ч", "С", "М", "И", "Т", "Ь", "Б", "Ю"}; 
		string[] ENG = {"Q","W","E","R","T","Y","U","I","O","P","A","S","D","F","G","H","J","K","L","Z","X","C","V","B","N","M"}; 
		
		if (language == "RUS") { 
			strRandom = RUS [Random.Range (0, RUS.Length)]; 
		} else if (language == "ENG") { 
			strRandom = ENG [Random.Range (0, ENG.Length)]; 
		} 
		
		return strRandom; 
	} 
 
	/// <summary>
	/// x is the row and y the column, as setGrid assigns them. Returns null where the grid has no
	/// box.
	/// </summary>
	public BoxAI getBoxByID(int x, int y){ 
		BoxAI _boxAI = null; 
		foreach(BoxAI box in boxArray){ 
			if (box._X == x && box._Y == y){ 
				_boxAI = box; 
				break; 
			} 
		} 
		return _boxAI; 
	} 
 
		/// <summary>
		/// Logs an up-arrow press. OnGUI can run several times per frame.
		/// </summary>
		void OnGUI(){ 
			if (Input.GetKeyDown (KeyCode.UpArrow)) {
				Debug.Log("+++ KeyDown");
			}
		} 

	/// <summary>
	/// Arrow keys save and reload a neighbouring level. Holding left shift shows the labels of
	/// unsolved boxes, and releasing it hides them again.
	/// </summary>
	void Update(){ 
		if (Input.GetKeyDown (KeyCode.RightArrow)) { 
			Debug.Log ("right"); 
			currentLevel++; 
			PlayerPrefs.SetInt ("levels", currentLevel);
			Application.LoadLevel (Application.loadedLevel); 
		} 
		if (Input.GetKeyDown (KeyCode.LeftArrow)) { 
			Debug.Log ("left"); 
			currentLevel--; 
			PlayerPrefs.SetInt ("levels", currentLevel);
			Application.LoadLevel (Application.loadedLevel); 
		}
		if (Input.GetKeyDown (KeyCode.LeftShift)) {
			foreach(BoxAI g in instanse.boxArray){
				if (!g.isWins)
				g.lb.gameObject.SetActive(true);
			}
		}
		if (Input.GetKeyUp (KeyCode.LeftShift)) {
			foreach(BoxAI g in instanse.boxArray){
				if (!g.isWins)
				g.lb.gameObject.SetActive(false);
			}
		}
	} 
} 
