// Plain stand-ins of the ad, billing and game-service bridges that the scripts call: they log what
// they are asked and keep it. The store answers unpaid and credits nothing.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		/// <summary>Only a test sets this.</summary>
		public static bool ready = true;
		/// <summary>
		/// Returns a flag that only code sets, true by default; the real Unity Ads IsReady reports
		/// whether an ad has loaded.
		/// </summary>
		public static bool IsReady () { return ready; }
	}
}

public static class AdsAI {
	public static void showUnityAds () { Debug.Log ("video ad shown"); }
}

public class RevMobItem : MonoBehaviour {
	public static RevMobItem instanse;
	public bool isBanner;

	void Awake () { instanse = this; }

	public void CreateBanner1 () { isBanner = true; Debug.Log ("banner shown"); }
	public void HideBanner () { isBanner = false; Debug.Log ("banner hidden"); }
}

public class ServiceAI : MonoBehaviour {
	public static ServiceAI instanse;
	public string Ach10Lev = "Ach10Lev", Ach25Lev = "Ach25Lev", Ach50Lev = "Ach50Lev", Ach80Lev = "Ach80Lev";
	public string AchFirst_5 = "AchFirst_5", AchSecond_5 = "AchSecond_5", AchThird_5 = "AchThird_5", AchFours_5 = "AchFours_5";
	public string AchNoHelp_3 = "AchNoHelp_3", AchNoHelp_5 = "AchNoHelp_5", AchNoHelp_10 = "AchNoHelp_10";
	public string AchNoHelp_15 = "AchNoHelp_15", AchNoHelp_20 = "AchNoHelp_20", AchNoHelp_25 = "AchNoHelp_25";
	public string AchTime1 = "AchTime1", AchHelpOnLev = "AchHelpOnLev";
	public List<string> reached = new List<string> ();
	public int score;

	void Awake () { instanse = this; }

	public void onAchivementReached (string id) { reached.Add (id); Debug.Log ("achievement " + id); }
	public void onSubmitScore (int score) { this.score = score; Debug.Log ("score submitted " + score); }
	public void onShowAchievements () { Debug.Log ("achievements screen"); }
	public void onShowLeaderboard () { Debug.Log ("leaderboard screen"); }
	public static void rateMe () { Debug.Log ("rate prompt"); }
	public static void RateOnGameComplete () { Debug.Log ("rate prompt"); }
	public static void buyItem (string id) { Debug.Log ("store: " + id + " not paid, nothing credited"); }
}
