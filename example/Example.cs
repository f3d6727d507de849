// The start: does the engine's part. It fills the roster, opens the unlock screen, then reads one
// command a line: next, previous and buy press the screen's buttons; left and right move player
// 1's stick for one frame, left2 and right2 player 2's.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	static readonly string[] fighters = { "Dalek", "Jin", "Gabek", "Lee", "Valorie", "Takeshi", "Ahigo", "Bataar",
		"Clara", "Clancy", "Shinobi", "Jari", "Mardig", "Kappo", "Terro", "Dracco" };

	// Slots 49 to 64 hold the battle-mode fighters; the screen is started and shown as Unity does.
	public static DefaultBattleModePlayerUnlockScreen Open()
	{
		UFE.config.characters = new CharacterInfo[65];
		for (int i = 0; i < 49; i++)
			UFE.config.characters[i] = new CharacterInfo { name = "Character_" + i };
		for (int n = 0; n < 16; n++)
			UFE.config.characters[49 + n] = new CharacterInfo { name = "BM_" + n + "_" + fighters[n], characterName = fighters[n],
				updateMECoins = 100 + 50 * n, profilePictureBMUnlockSlot = new Texture2D(256, 256) { name = fighters[n] + " portrait" } };
		var screen = new DefaultBattleModePlayerUnlockScreen { nameBMPlayer = new Text(), screenshotBMPlayer = new Image(),
			requiredCoinsText = new Text(), totalCoinsText = new Text(), moveCursorSound = new AudioClip { name = "cursor" },
			onLoadSound = new AudioClip { name = "load" }, music = new AudioClip { name = "music" } };
		typeof(DefaultBattleModePlayerUnlockScreen).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
		screen.OnShow();
		return screen;
	}

	static void Stick(DefaultBattleModePlayerUnlockScreen screen, AbstractInputController input, float axis)
	{
		input.horizontalAxis.axisRaw = axis;
		input.horizontalAxis.buttonDown = true;
		screen.DoFixedUpdate();
		input.horizontalAxis.axisRaw = 0;
		input.horizontalAxis.buttonDown = false;
	}

	static void Print(DefaultBattleModePlayerUnlockScreen screen)
	{
		Sprite portrait = screen.screenshotBMPlayer.sprite;
		Console.WriteLine(screen.nameBMPlayer.text + " | " + screen.requiredCoinsText.text + " | " + screen.totalCoinsText.text
			+ (portrait == null ? "" : " | " + portrait.texture.name + ", pivot (" + portrait.pivot.x + ", " + portrait.pivot.y + ")"));
	}

	public static void Main()
	{
		DefaultBattleModePlayerUnlockScreen screen = Open();
		Print(screen);
		for (string command; (command = Console.ReadLine()) != null; )
		{
			switch (command.Trim())
			{
				case "next": screen.NextBMPlayer(); break;
				case "previous": screen.PreviousBMPlayer(); break;
				case "buy": screen.OnBuyPlayer(); break;
				case "left": Stick(screen, UFE.GetPlayer1Controller(), -1); break;
				case "right": Stick(screen, UFE.GetPlayer1Controller(), 1); break;
				case "left2": Stick(screen, UFE.GetPlayer2Controller(), -1); break;
				case "right2": Stick(screen, UFE.GetPlayer2Controller(), 1); break;
				default: Console.WriteLine("Commands: next, previous, buy, left, right, left2, right2"); continue;
			}
			Print(screen);
		}
	}
}
