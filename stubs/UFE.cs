// Stand-in for the fighting-game framework the screen runs on, which can't be had here: only the
// members this project calls. Sounds, music and screen changes are written to the console; the
// Get More Coins screen only says that it opened.
using System;
using System.Threading;
using UnityEngine;

public class CharacterInfo : ScriptableObject
{
	public string characterName;
	public Texture2D profilePictureBMUnlockSlot;
	public int updateMECoins;
}

public class UFEConfig
{
	public CharacterInfo[] characters;
}

public class UFEScreen : MonoBehaviour
{
	public virtual void DoFixedUpdate() { }

	public virtual void OnShow() { }
}

// One input axis as the host sets it for the current frame.
public class InputAxis
{
	public float axisRaw;
	public bool buttonDown;
}

public class AbstractInputController
{
	public InputAxis horizontalAxis = new InputAxis();

	public float GetAxisRaw(InputAxis axis)
	{
		return axis.axisRaw;
	}

	public bool GetButtonDown(InputAxis axis)
	{
		return axis.buttonDown;
	}
}

public static class UFE
{
	public static UFEConfig config = new UFEConfig();
	static readonly AbstractInputController player1 = new AbstractInputController();
	static readonly AbstractInputController player2 = new AbstractInputController();

	public static AbstractInputController GetPlayer1Controller()
	{
		return player1;
	}

	public static AbstractInputController GetPlayer2Controller()
	{
		return player2;
	}

	public static void PlaySound(AudioClip clip)
	{
		Console.WriteLine("Sound: " + clip.name);
	}

	public static void PlayMusic(AudioClip clip)
	{
		Console.WriteLine("Music: " + clip.name);
	}

	public static void StopSounds()
	{
		Console.WriteLine("Sounds stopped");
	}

	public static void StartCharacterSelectionScreen()
	{
		Console.WriteLine("Screen: Character Selection");
	}

	public static void StartGetMoreCoinsScreen()
	{
		Console.WriteLine("Screen: Get More Coins");
	}

	public static void DelayLocalAction(Action action, float seconds)
	{
		Thread.Sleep((int)(seconds * 1000));
		action();
	}
}
