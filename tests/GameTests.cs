using System;
using System.IO;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-ins hold static state, so these tests share one class and run one at a time.
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every one. Prefs are
	/// cleared before the lobby is built, so Start sees a new player.
	/// </summary>
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		SoomlaStore.paid = false;
		Program.BuildLobby ();
	}

	/// <summary>
	/// Find matches only active objects, and the prefab is inactive, so this returns the clone made
	/// at Start.
	/// </summary>
	static UserData Profile ()
	{
		return GameObject.Find ("UserData(Clone)").GetComponent<UserData> ();
	}

	static string Shown ()
	{
		return GameObject.Find ("CoinText").GetComponent<Text> ().text;
	}

	[Fact]
	public void LobbyStartMakesOneUserDataAndReusesIt ()
	{
		Program.StartScene ();
		Assert.Equal ("0", PlayerPrefs.GetString ("LastCollection"));
		// A second lobby started by hand must reuse the existing clone instead of making another.
		Lobby second = new GameObject ("Lobby").AddComponent<Lobby> ();
		second.userDataPrefab = GameObject.Find ("Lobby").GetComponent<Lobby> ().userDataPrefab;
		second.gameObject.SendMessage ("Start");
		Assert.Single (GameObject.sceneObjects, g => g.name == "UserData(Clone)");
		Assert.Same (Profile ().gameObject, second.userData);
	}

	[Fact]
	public void PlayAsksForCherryPop ()
	{
		Program.StartScene ();
		Program.Click ("Lobby.play");
		Assert.Equal ("CherryPop", Application.loadedLevelName);
	}

	[Fact]
	public void GetTimeStampCountsDownFromTwoHours ()
	{
		Program.StartScene ();
		// Each expected value is two hours less the argument, less one second: 2:00:00 − 0:20:15 =
		// 1:39:45, shown as 1:39:44.
		Assert.Equal ("01 : 39 : 44", Program.Click ("Lobby.GetTimeStamp 00:20:15"));
		Assert.Equal ("00 : 04 : 07", Program.Click ("Lobby.GetTimeStamp 01:55:52"));
	}

	[Fact]
	public void ProfileSeedsANewPlayerAndReadsASavedOne ()
	{
		Program.StartScene ();
		Assert.Equal ("1,000.00", Shown ());
		Assert.Equal ("1", Profile ().levelText.text);
		Assert.Equal ("0 / 1,000", Profile ().expText.text);

		// Rebuilding keeps PlayerPrefs, so the values saved next are what the new profile reads at
		// Start.
		Program.BuildLobby ();
		PlayerPrefs.SetFloat ("Experience", 1500);
		PlayerPrefs.SetFloat ("LastLevelExperience", 1000);
		PlayerPrefs.SetFloat ("ExperienceToLevel", 2000);
		Program.StartScene ();
		Assert.Equal (74.25f, Profile ().expBar.transform.localScale.x);
	}

	[Fact]
	public void AddCoinsShowsAtOnceOrCountsUpWithTheCoinSound ()
	{
		Program.StartScene ();
		Program.Click ("UserData.AddCoins 250 false 5");
		Assert.Equal ("1,250.00", Shown ());
		Assert.Equal (1250f, PlayerPrefs.GetFloat ("Coins"));

		// Counted up with sound: after one second the shown total is 1,300 of the 1,350 target,
		// and the clip is still playing.
		Program.Click ("UserData.AddCoins 100 true 5");
		Program.Wait (1);
		Assert.Equal ("1,300.00", Shown ());
		Assert.True (Profile ().GetComponent<AudioSource> ().isPlaying);

		// fluxCoins holds the target total at once: 1,350 − 500 = 850.
		Program.Click ("UserData.AddCoins -500 true 5");
		Program.Wait (0.02f);
		Assert.Equal (850f, Profile ().fluxCoins);
	}

	[Fact]
	public void AddExperienceGainsAtMostOneLevelACall ()
	{
		Program.StartScene ();
		Program.Click ("UserData.AddExperience 1500");
		Assert.Equal ("2", Profile ().levelText.text);
		Assert.Equal ("1,500 / 2,000", Profile ().expText.text);
		// The total of 6,500 passes the 4,000 threshold, yet the level rises by one only.
		Program.Click ("UserData.AddExperience 5000");
		Assert.Equal ("3", Profile ().levelText.text);
		Assert.Equal ("6,500 / 4,000", Profile ().expText.text);
	}

	[Fact]
	public void PausedTogglesThePanelTimeAndListener ()
	{
		Program.StartScene ();
		Program.Click ("Pause.paused");
		Assert.True (GameObject.Find ("PausePanel"));
		Assert.Equal (0, Time.timeScale);
		Assert.False (GameObject.Find ("Sounds").GetComponent<AudioListener> ().enabled);
		Program.Click ("Pause.paused");
		Assert.False (GameObject.Find ("PausePanel"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (GameObject.Find ("Sounds").GetComponent<AudioListener> ().enabled);
	}

	[Fact]
	public void BuyItemAnswersUnpaidAndLogsAnUnknownId ()
	{
		Program.StartScene ();
		// Debug.Log writes to Console, so the store callbacks' messages are captured here; the
		// unpaid stub answers started, then cancelled.
		StringWriter log = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (log);
		try {
			Program.Click ("PheonixBilling.BuyItem 250_coins_for_5");
			// No pack has this id, so the stub store throws; the test needs Click to return and a
			// SOOMLA/UNITY line to be logged.
			Program.Click ("PheonixBilling.BuyItem 9999_coins");
		} finally {
			Console.SetOut (console);
		}
		Assert.Contains ("purchase has started", log.ToString ());
		Assert.Contains ("was cancelled", log.ToString ());
		Assert.Contains ("SOOMLA/UNITY", log.ToString ());
		Assert.Equal (1000f, PlayerPrefs.GetFloat ("Coins"));

		Program.Click ("PheonixBilling.ShopActive");
		Assert.True (GameObject.Find ("Shop"));
		Program.Click ("PheonixBilling.ShopActive");
		Assert.False (GameObject.Find ("Shop"));
	}

	[Fact]
	public void PaidPacksCreditTheirCoins ()
	{
		Program.StartScene ();
		SoomlaStore.paid = true;
		// Running totals: 1,000 → 1,250 → 2,000 → 3,000.
		Program.Click ("PheonixBilling.BuyItem 250_coins_for_5");
		Assert.Equal (1250f, PlayerPrefs.GetFloat ("Coins"));
		Program.Click ("PheonixBilling.BuyItem 750_coins_for_15");
		Assert.Equal (2000f, PlayerPrefs.GetFloat ("Coins"));
		Program.Click ("PheonixBilling.BuyItem 1500_coins_for_35");
		Assert.Equal (3000f, PlayerPrefs.GetFloat ("Coins"));
	}
}
