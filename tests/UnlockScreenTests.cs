/*
 * Xunit tests that seed PlayerPrefs with Save, rebuild the roster and screen through Example.Open,
 * then press buttons, feed stick frames or buy. They check the shown fighter, coin texts, saved
 * prefs and what the stub framework prints, which Printed captures. Each check reseeds before its
 * Open, since prefs, controllers and GLOBALS keep values between calls.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the screen, the roster, PlayerPrefs and the console are shared static state.
public class UnlockScreenTests
{
	/// <summary>
	/// Every slot from 49 to 64 is written, so flags left by earlier tests are cleared; Save(0, 49,
	/// 51) unlocks exactly 49 and 51. PlayerPrefs.Save is not called, so nothing reaches the file
	/// here.
	/// </summary>
	static void Save(int coins, params int[] unlockedSlots)
	{
		for (int slot = 49; slot <= 64; slot++)
			PlayerPrefs.SetInt("BM_Unlocked_Player_" + slot, unlockedSlots.Contains(slot) ? 1 : 0);
		PlayerPrefs.SetInt("totalCoins", coins);
	}

	/// <summary>
	/// The finally restores the real console even when an assertion inside the action throws.
	/// </summary>
	static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try { action(); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	/// <summary>
	/// A press counts only for a nonzero axis, so a player at 0 presses nothing; values stay set
	/// after the frame until the next call overwrites them.
	/// </summary>
	static void Frame(DefaultBattleModePlayerUnlockScreen screen, float axis1, float axis2, bool buttonDown = true)
	{
		UFE.GetPlayer1Controller().horizontalAxis.axisRaw = axis1;
		UFE.GetPlayer2Controller().horizontalAxis.axisRaw = axis2;
		UFE.GetPlayer1Controller().horizontalAxis.buttonDown = buttonDown && axis1 != 0;
		UFE.GetPlayer2Controller().horizontalAxis.buttonDown = buttonDown && axis2 != 0;
		screen.DoFixedUpdate();
	}

	/// <summary>
	/// The fighter must match in name, price text, portrait texture and the selected name in
	/// GLOBALS.
	/// </summary>
	static void AssertShows(DefaultBattleModePlayerUnlockScreen screen, int slot)
	{
		CharacterInfo fighter = UFE.config.characters[slot];
		Assert.Equal(fighter.characterName, screen.nameBMPlayer.text);
		Assert.Equal("Required Coins : " + fighter.updateMECoins, screen.requiredCoinsText.text);
		Assert.Same(fighter.profilePictureBMUnlockSlot, screen.screenshotBMPlayer.sprite.texture);
		Assert.Equal(fighter.name, GLOBALS.selectedBMPlayerName);
	}

	[Fact]
	public void OpeningShowsTheFirstLockedFighter()
	{
		// Slots 49 and 51 unlocked leaves 50 as the first locked fighter, with 14 remaining.
		Save(0, 49, 51);
		GLOBALS.totalCoins = 30;
		DefaultBattleModePlayerUnlockScreen screen = Example.Open();

		Assert.Equal(new[] { "BM_0_Dalek", "BM_2_Gabek" }, screen.BMUnlockedPlayerList.Select(fighter => fighter.name));
		Assert.Equal(14, screen.BMRemainingPlayerList.Count);
		AssertShows(screen, 50);
		Assert.Equal("Total Coins : 30", screen.totalCoinsText.text);
		// The pivot is half of the 256 by 256 portrait.
		Assert.Equal(new Vector2(128, 128), screen.screenshotBMPlayer.sprite.pivot);
		Assert.Equal(new Rect(0, 0, 256, 256), screen.screenshotBMPlayer.sprite.rect);

		// With every fighter unlocked, the buttons change no coins and open no screen.
		Save(0, Enumerable.Range(49, 16).ToArray());
		screen = Example.Open();
		string printed = Printed(() => { screen.NextBMPlayer(); screen.PreviousBMPlayer(); screen.OnBuyPlayer(); });
		Assert.Equal("Total Coins : 30", screen.totalCoinsText.text);
		Assert.DoesNotContain("Screen:", printed);
	}

	[Fact]
	public void ButtonsBrowseWithASoundAndStopAtBothEnds()
	{
		// Only 63 and 64 stay locked; the four presses print four cursor sounds, including at each
		// end where the fighter stays.
		Save(0, Enumerable.Range(49, 14).ToArray());
		DefaultBattleModePlayerUnlockScreen screen = Example.Open();

		string printed = Printed(() => { screen.NextBMPlayer(); AssertShows(screen, 64); screen.NextBMPlayer(); });
		AssertShows(screen, 64);
		printed += Printed(() => { screen.PreviousBMPlayer(); AssertShows(screen, 63); screen.PreviousBMPlayer(); });
		AssertShows(screen, 63);
		Assert.Equal(4, printed.Split('\n').Count(line => line.Trim() == "Sound: cursor"));
	}

	[Fact]
	public void EitherStickBrowsesOnlyOnTheFrameItsButtonGoesDown()
	{
		Save(0);
		DefaultBattleModePlayerUnlockScreen screen = Example.Open();

		// The axis is held but no button goes down, so the index stays 0.
		Frame(screen, -1, -1, buttonDown: false);
		Assert.Equal(0, screen.BMPlayerScrollingIndx);
		Frame(screen, -1, 0);
		Assert.Equal(1, screen.BMPlayerScrollingIndx);
		Frame(screen, 1, 0);
		Assert.Equal(0, screen.BMPlayerScrollingIndx);
		Frame(screen, 0, -1);
		Assert.Equal(1, screen.BMPlayerScrollingIndx);
		Frame(screen, 0, 1);
		Assert.Equal(0, screen.BMPlayerScrollingIndx);
		// Both sticks on one frame each move once: index 0 goes to 2, which is slot 51.
		Frame(screen, -1, -1);
		AssertShows(screen, 51);
	}

	[Fact]
	public void BuyingWithEnoughCoinsUnlocksAndSavesAndOtherwiseSendsForMoreCoins()
	{
		// 100 coins exactly pays slot 49's price of 100, leaving 0.
		Save(100);
		DefaultBattleModePlayerUnlockScreen screen = Example.Open();
		string printed = Printed(screen.OnBuyPlayer);

		Assert.Equal(0, GLOBALS.totalCoins);
		Assert.Equal("Total Coins : 0", screen.totalCoinsText.text);
		Assert.Contains("Screen: Character Selection", printed);
		string[] saved = File.ReadAllLines("PlayerPrefs.txt");
		Assert.Contains("totalCoins=0", saved);
		Assert.Contains("BM_Unlocked_Player_49=1", saved);
		// A fresh Open reads the saved flag, so Jin heads the remaining list.
		Assert.Equal("BM_1_Jin", Example.Open().BMRemainingPlayerList[0].name);

		// 850 is 100 + 50 * 15, the price of slot 64.
		Save(850, Enumerable.Range(49, 15).ToArray());
		Example.Open().OnBuyPlayer();
		Assert.Equal(1, PlayerPrefs.GetInt("BM_Unlocked_Player_64"));

		// 99 is one coin short of slot 49's price.
		Save(99);
		screen = Example.Open();
		printed = Printed(screen.OnBuyPlayer);
		Assert.Contains("Screen: Get More Coins", printed);
		Assert.DoesNotContain("Character Selection", printed);
		Assert.Equal(99, PlayerPrefs.GetInt("totalCoins"));
		Assert.All(Enumerable.Range(49, 16), slot => Assert.Equal(0, PlayerPrefs.GetInt("BM_Unlocked_Player_" + slot)));
	}

	[Fact]
	public void ShowingPlaysMusicAndLoadSoundAndStopsSoundsOnlyWhenAsked()
	{
		Save(0);
		DefaultBattleModePlayerUnlockScreen screen = null;
		// Capturing the whole Open includes the start and the first OnShow.
		string printed = Printed(() => screen = Example.Open());
		Assert.Contains("Music: music", printed);
		Assert.Contains("Sound: load", printed);
		Assert.DoesNotContain("Sounds stopped", printed);

		screen.stopPreviousSoundEffectsOnLoad = true;
		Assert.Contains("Sounds stopped", Printed(screen.OnShow));
	}
}
