using UnityEngine;

public static class GLOBALS
{
	// The coin balance starts from the saved one, under the key OnBuyPlayer reads and writes.
	public static int totalCoins = PlayerPrefs.GetInt("totalCoins");
	public static string selectedBMPlayerName;
}
