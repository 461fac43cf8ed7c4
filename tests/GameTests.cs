/*
 * Runs the game's jobs through the scenes that the example player builds: each test resets the
 * in-memory settings, time scale and ad flag, loads a scene with Program.Start, drives it with
 * Program.Run commands or direct taps, and checks objects and saved values. The scene list,
 * settings and clock are static and shared, so tests run one at a time. Level seeds the stage, the
 * stage-to-level list and money before loading; Pool, Type and SolveAll tap tiles as a player
 * would.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The jobs of the game, run through the scenes that the example player builds.</summary>
public class GameTests {
	/// <summary>
	/// xUnit makes a new instance per test, so this runs before each one: it clears the settings in
	/// memory without touching the file, and undoes a zero time scale or unready ad that a test may
	/// leave.
	/// </summary>
	public GameTests () {
		PlayerPrefs.keys.Clear ();
		Time.timeScale = 1;
		UnityEngine.Advertisements.Advertisement.ready = true;
	}

	static GameObject Find (string path) { return Program.Find (path); }

	/// <summary>
	/// random lists a level number per stage, so Level("2,1") plays level 2 at stage 1; the tests
	/// expect 14 boxes for level 1 and 26 for level 2.
	/// </summary>
	static gameManager Level (string random, int money = 0, int stage = 1) {
		PlayerPrefs.SetInt ("levels", stage);
		PlayerPrefs.SetString ("random", random);
		PlayerPrefs.SetInt ("money", money);
		Program.Start ("level");
		Program.Run ("wait 0.3");
		return gameManager.instanse;
	}

	/// <summary>
	/// Shown tiles still in the pool, leaving out the ? tile that opens the hints.
	/// </summary>
	static IEnumerable<HelpAI> Pool () {
		return gameManager.instanse.helpArray.Cast<HelpAI> ().Where (h => h.isInGame && h.gameObject.activeSelf && h.lb.text != "?");
	}

	/// <summary>Taps, for each empty place of the selected word, a pool tile with the letter given.</summary>
	static void Type (string word) {
		// Each tap lands on the first empty place, so letters fill in order: Type("КОТ") on an
		// empty word taps К, О, then Т. First throws InvalidOperationException when no pool tile
		// has the letter.
		for (int i = 0; i < word.Length; i++) {
			if ((string)gameManager.instanse.selected_id [i] == "0")
				Pool ().First (h => h.lb.text == word [i].ToString ()).gameObject.SendMessage ("onTab");
		}
	}

	static void SolveAll () {
		gameManager gm = gameManager.instanse;
		// Each round taps the first unwon box and types its word; the cap of 20 rounds ends the
		// loop even if a word never wins.
		for (int n = 0; n < 20 && gm.boxArray.Cast<BoxAI> ().Any (b => !b.isWins); n++) {
			gm.boxArray.Cast<BoxAI> ().First (b => !b.isWins).gameObject.SendMessage ("onTab");
			Type (gm.selected_word);
		}
	}

	[Fact]
	public void TweenOffset_moves_the_anchor_over_its_duration_and_a_zero_duration_jumps () {
		GameObject g = new GameObject ("anchor");
		g.AddComponent<UIAnchor> ().relativeOffset = new Vector2 (0, 10);
		TweenOffset.Begin (g, 1f, new Vector2 (10, 0));
		// Ten frames of 0.05 s are half of the 1 s tween, so the offset lies halfway from 0,10 to
		// 10,0, at 5,5.
		for (int i = 0; i < 10; i++)
			Application.Frame ();
		Assert.Equal (5f, g.GetComponent<UIAnchor> ().relativeOffset.x, 2);
		Assert.Equal (5f, g.GetComponent<UIAnchor> ().relativeOffset.y, 2);
		TweenOffset.Begin (g, 0f, new Vector2 (-3, 4));
		Assert.Equal (-3f, g.GetComponent<UIAnchor> ().relativeOffset.x);
		Assert.False (g.GetComponent<TweenOffset> ().enabled);
	}

	[Fact]
	public void Split_keeps_empty_entries_and_splits_each_character_on_an_empty_separator () {
		gameManager gm = new GameObject ("gm").AddComponent<gameManager> ();
		Assert.Equal (new[] { "" }, gm.Split ("", ",").ToArray ());
		Assert.Equal (new[] { "1", "2", "" }, gm.Split ("1,2,", ",").ToArray ());
		Assert.Equal (new[] { "a", "b", "" }, gm.Split ("ab", "").ToArray ());
	}

	[Fact]
	public void A_level_starts_with_the_boxes_of_its_body_and_the_tiles_of_the_word_tapped () {
		// Level 1 has 14 boxes, the first holding К under a hidden label; container/1 selects
		// КАРАНДАШ with 15 letter tiles plus the ? tile last, and container/8 selects КОТ with 11
		// plus ?.
		gameManager gm = Level ("1");
		Assert.Equal (14, gm.boxArray.Count);
		Assert.Equal ("К", Find ("container/0/lb").GetComponent<UILabel> ().text);
		Assert.False (Find ("container/0/lb").activeSelf);

		Program.Run ("send container/1 onTab");
		Assert.Equal ("КАРАНДАШ", gm.selected_word);
		Assert.Equal ("karandash", gm.texture.mainTexture.name);
		Assert.Equal ("Placeholder picture: karandash", gm.texCont.currentWater);
		List<string> tiles = gm.helpArray.Cast<HelpAI> ().Where (h => h.gameObject.activeSelf).Select (h => h.lb.text).ToList ();
		Assert.Equal (16, tiles.Count);
		Assert.Equal ("?", tiles.Last ());
		Assert.All ("КАРАНДАШ", c => Assert.Contains (c.ToString (), tiles));

		Program.Run ("send container/8 onTab");
		Assert.Equal ("КОТ", gm.selected_word);
		Assert.Equal (12, gm.helpArray.Cast<HelpAI> ().Count (h => h.gameObject.activeSelf));
	}

	[Fact]
	public void A_word_spelt_right_is_won_and_paid () {
		gameManager gm = Level ("1");
		Program.Run ("send container/8 onTab");
		Type ("КОТ");
		Assert.All (gm.currentBoxArray.Cast<BoxAI> (), b => Assert.True (b.isWins && b.lb.gameObject.activeSelf));
		// From no money, one word pays 10, both saved and on the money label.
		Assert.Equal (10, PlayerPrefs.GetInt ("money"));
		Assert.Equal ("10", gm.Money_Number.text);

		// The crossing word gets the won letter on a locked tile.
		Program.Run ("send container/0 onTab");
		// container/0 now picks КАРАНДАШ, as КОТ through it is won.
		Assert.Equal ("КАРАНДАШ", gm.selected_word);
		Assert.Equal ("К", gm.selected_id [0]);
		Assert.False (gm.getHelpByID (1).canTab);
	}

	[Fact]
	public void A_tile_goes_back_on_a_tap_and_a_wrong_word_sends_the_tiles_back () {
		gameManager gm = Level ("1");
		Program.Run ("send container/8 onTab");
		HelpAI tile = Pool ().First (h => h.lb.text == "Т");
		Vector3 place = tile.transform.localPosition;
		// The first tap puts the tile at the box's world position; the second returns it to its
		// local place in the pool.
		tile.onTab ();
		Assert.Equal ("Т", gm.selected_id [0]);
		Assert.Equal (((BoxAI)gm.currentBoxArray [0]).transform.position.y, tile.transform.position.y);
		tile.onTab ();
		Assert.Equal ("0", gm.selected_id [0]);
		Assert.Equal (place.x, tile.transform.localPosition.x);

		// A full wrong word sends every unlocked tile back: 11 letter tiles in the pool again,
		// nothing won, nothing paid.
		Type ("ТКО");
		Assert.Equal (new[] { "0", "0", "0" }, gm.selected_id.ToArray ());
		Assert.Equal (11, Pool ().Count ());
		Assert.DoesNotContain (gm.boxArray.Cast<BoxAI> (), b => b.isWins);
		Assert.Equal (0, PlayerPrefs.GetInt ("money"));
	}

	[Fact]
	public void A_solved_level_completes_saves_the_next_stage_and_reports_score_and_achievements () {
		// AchLev is preset to 9 so that finishing this level reports Ach10Lev.
		PlayerPrefs.SetInt ("AchLev", 9);
		gameManager gm = Level ("2,1");
		SolveAll ();
		// The complete screen waits for the 3 s Invoke after the last word, so it is still hidden
		// until wait 3 runs those frames.
		Assert.False (gm.levelComplete.activeSelf);
		Program.Run ("wait 3");
		Assert.True (Find ("level_complete").activeSelf);
		Assert.Equal ("90", gm.Money_LC.spriteName);
		Assert.Equal (2, PlayerPrefs.GetInt ("levels"));
		Assert.Equal (90, PlayerPrefs.GetInt ("money"));
		Assert.True (PlayerPrefs.GetInt ("score") > 990);
		Assert.Equal (PlayerPrefs.GetInt ("score"), ServiceAI.instanse.score);
		Assert.Contains ("Ach10Lev", ServiceAI.instanse.reached);

		Program.Run ("send gameManager onNext");
		// Stage 2 maps to level 1 by the list 2,1, so the reloaded grid has 14 boxes.
		Assert.Equal (2, gameManager.currentLevel);
		Assert.Equal (14, gameManager.instanse.boxArray.Count);
	}

	[Fact]
	public void Hints_are_charged_their_price_and_reveal_letters () {
		gameManager gm = Level ("1", 150);
		Program.Run ("send container/8 onTab");
		Pool ().Last ().gameObject.SendMessage ("onTab");
		// The last pool tile first takes place 1; onThird, priced 30, leaves 150 - 30 = 120 and
		// puts К there on a tile that ignores a tap; onFirst, priced 100, leaves 120 - 100 = 20
		// and wins every box.
		Program.Run ("send gameManager onThird");
		Assert.Equal (120, PlayerPrefs.GetInt ("money"));
		Assert.Equal ("К", gm.selected_id [0]);
		HelpAI locked = gm.getHelpByID (1);
		locked.onTab ();
		Assert.False (locked.isInGame);

		Program.Run ("send gameManager onFirst");
		Assert.Equal (20, PlayerPrefs.GetInt ("money"));
		Assert.All (gm.currentBoxArray.Cast<BoxAI> (), b => Assert.True (b.isWins));
	}

	[Fact]
	public void A_hint_too_dear_charges_nothing_and_reveals_nothing () {
		gameManager gm = Level ("1", 10);
		Program.Run ("send container/8 onTab");
		Program.Run ("send gameManager onFirst");
		Program.Run ("send gameManager onThird");
		Assert.Equal (10, PlayerPrefs.GetInt ("money"));
		Assert.Equal (new[] { "0", "0", "0" }, gm.selected_id.ToArray ());
	}

	[Fact]
	public void LeftShift_shows_the_unsolved_letters_while_it_is_held () {
		gameManager gm = Level ("1");
		// Held for one frame the key shows every box letter; key LeftShift presses and releases
		// it, and the release hides them again.
		Input.down.Add (KeyCode.LeftShift);
		Application.Frame ();
		Input.down.Clear ();
		Assert.All (gm.boxArray.Cast<BoxAI> (), b => Assert.True (b.lb.gameObject.activeSelf));
		Program.Run ("key LeftShift");
		Assert.All (gm.boxArray.Cast<BoxAI> (), b => Assert.False (b.lb.gameObject.activeSelf));
	}

	[Fact]
	public void The_hint_panel_offers_the_video_only_when_an_ad_is_ready () {
		gameManager gm = Level ("1");
		Program.Run ("send gameManager onHelp");
		Assert.True (gm.help.activeSelf && gm.playVideoBtn.activeSelf && !gm.Video_text.activeSelf);
		UnityEngine.Advertisements.Advertisement.ready = false;
		Program.Run ("send gameManager onHelp");
		Assert.True (gm.Video_text.activeSelf && !gm.playVideoBtn.activeSelf);
	}

	[Fact]
	public void The_picture_zooms_with_its_credit_line_and_back () {
		gameManager gm = Level ("1");
		Program.Run ("send container/8 onTab");
		// The first tap zooms the picture to 1.9 within about 0.3 s and fills both credit lines,
		// the tk2d one showing text only after Commit; the second shrinks it back and hides the
		// label.
		Program.Run ("send texture onTap");
		Program.Run ("wait 0.3");
		Assert.Equal (1.9f, gm.texture.transform.localScale.x, 3);
		Assert.Equal ("Placeholder picture: kot", gm.texCont.water_label.text);
		Assert.Equal ("Placeholder picture: kot", gm.texCont.water_label2.shownText);
		Program.Run ("send texture onTap");
		Program.Run ("wait 0.3");
		Assert.Equal (1f, gm.texture.transform.localScale.x, 3);
		Assert.False (gm.texCont.water_label.gameObject.activeSelf);
	}

	[Fact]
	public void The_menu_sets_the_first_stage_and_plays_the_tutorial_until_it_is_saved () {
		// Every one of the 95 draws must be 1 or 2; without TutSave onPlay opens scene 0, the
		// tutorial, and with it, after the menu reloads, scene 2.
		Program.Start ("menu");
		Assert.Equal (1, PlayerPrefs.GetInt ("levels"));
		string[] random = PlayerPrefs.GetString ("random").Split (',');
		Assert.Equal (95, random.Length);
		Assert.All (random, r => Assert.InRange (int.Parse (r), 1, 2));
		Program.Run ("send MenuAI onPlay");
		Assert.Equal (0, Application.loadedLevel);

		PlayerPrefs.SetInt ("TutSave", 1);
		Program.Run ("load menu");
		Program.Run ("send MenuAI onPlay");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void The_tutorial_goes_on_by_a_tap_once_and_saves_at_its_end () {
		Program.Start ("tutorial");
		Program.Run ("send TutorialManager onStartTutorial");
		Program.Run ("wait 5");
		Assert.True (Find ("NextWord").activeSelf);
		Program.Run ("send TutorialManager onMoveW_2_begin");
		Program.Run ("wait 10");
		Assert.True (Find ("EndTutorial").activeSelf);
		Assert.False (Find ("S1_1").activeSelf);
		Program.Run ("wait 15");
		Assert.Equal (Find ("LettersSet_2/L_8_1").transform.position.x, Find ("Tap").transform.position.x);

		Program.Run ("send TutorialManager onSave");
		Assert.Equal (1, PlayerPrefs.GetInt ("TutSave"));
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void The_tutorial_goes_on_by_itself_after_15_seconds () {
		Program.Start ("tutorial");
		Program.Run ("send TutorialManager onStartTutorial");
		Program.Run ("wait 20");
		Assert.False (Find ("NextWord").activeSelf);
		Program.Run ("wait 10");
		Assert.True (Find ("EndTutorial").activeSelf);
	}

	[Fact]
	public void Pause_shows_the_next_tip_and_stops_time_until_resumed () {
		gameManager gm = Level ("1");
		// Pause stops game time and shows the pause menu with the first tip; the next pause shows
		// the second tip.
		Program.Run ("send gameManager onPause");
		Assert.True (gm.podMenu.activeSelf && gm.Help_1.activeSelf && Find ("TipsContainer").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Program.Run ("send gameManager onResume");
		Assert.False (gm.podMenu.activeSelf || gm.Help_1.activeSelf || Find ("TipsContainer").activeSelf);
		Assert.Equal (1, Time.timeScale);
		Program.Run ("send gameManager onPause");
		Assert.True (gm.Help_2.activeSelf);
		Program.Run ("send gameManager onResume");
	}

	[Fact]
	public void Mute_toggles_the_sound () {
		gameManager gm = Level ("1");
		Program.Run ("send gameManager onMute");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("muteX", gm.muteBack.spriteName);
		Program.Run ("send gameManager onMute");
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void Sharing_pays_once_and_then_hides_the_share_coin () {
		gameManager gm = Level ("1");
		// Two shares pay once, 250 in all, and the pause menu's share coin is hidden afterwards.
		Program.Run ("send gameManager FBook");
		Program.Run ("send gameManager FBook");
		Assert.Equal (250, PlayerPrefs.GetInt ("money"));
		Program.Run ("send gameManager onPause");
		Assert.False (Find ("podMenu/CoinForShare").activeSelf);
		Program.Run ("send gameManager onResume");
	}

	[Fact]
	public void After_the_last_stage_the_game_complete_screen_resets_to_the_first_stage () {
		// Stage 96 is past the 95 stages, so the game complete screen shows; the reset loads scene
		// 1, the menu, with stage 1 saved.
		Level ("1", 0, 96);
		Assert.True (Find ("GameComplete").activeSelf);
		Program.Run ("send gameManager ConfirmationReset");
		Assert.True (Find ("AcceptReset").activeSelf && !Find ("GameComplete").activeSelf);
		Program.Run ("send gameManager CancelReset");
		Assert.True (Find ("GameComplete").activeSelf && !Find ("AcceptReset").activeSelf);
		Program.Run ("send gameManager ResetForGameComplete");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, PlayerPrefs.GetInt ("levels"));
	}

	[Fact]
	public void The_arrow_keys_step_the_stage_across_the_reload () {
		// RightArrow moves to stage 2, level 2 by the list 1,2, which has 26 boxes.
		Level ("1,2");
		Program.Run ("key RightArrow");
		Assert.Equal (2, gameManager.currentLevel);
		Assert.Equal (26, gameManager.instanse.boxArray.Count);
	}

	[Fact]
	public void The_in_game_banner_shows_one_game_and_hides () {
		Level ("1");
		BannerAI.instanse.bannerInGame ();
		Assert.True (Find ("Banner").activeSelf);
		Assert.NotEqual (Find ("PW2").activeSelf, Find ("Rebus").activeSelf);
		Program.Run ("send BannerAI openGame");
		Assert.False (Find ("Banner").activeSelf || Find ("PW2").activeSelf || Find ("Rebus").activeSelf);
	}
}
