/*
 * Presents the Battle Mode fighters in character slots 49 to 64 of UFE.config.characters that are
 * still locked, one at a time, and lets the player spend coins to unlock the one shown. Start
 * sorts those slots into unlocked and remaining lists from PlayerPrefs flags and shows the first
 * remaining entry. NextBMPlayer and PreviousBMPlayer, driven by horizontal input in DoFixedUpdate,
 * move BMPlayerScrollingIndx through the remaining list and redraw the picture, name and price.
 * Each redraw also stores the shown fighter's name in GLOBALS.selectedBMPlayerName, which
 * SetBMPlayerValue later turns into the unlock flag after OnBuyPlayer has deducted the coins.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DefaultBattleModePlayerUnlockScreen : BattleModePlayerUnlockScreen
{

    public AudioClip moveCursorSound;
    public AudioClip onLoadSound;

	public AudioClip music;
	public float delayBeforePlayingMusic = .1f;
	public bool stopPreviousSoundEffectsOnLoad;

	public Text nameBMPlayer;
	public Image screenshotBMPlayer;
	/// <summary>
	/// Index into BMRemainingPlayerList, not into UFE.config.characters; Next and Previous keep it
	/// between 0 and Count - 1. Start shows entry 0 but does not reset this field.
	/// </summary>
	public int BMPlayerScrollingIndx;
	public int remainingBMPlayer;
	public Text requiredCoinsText;
	public Text totalCoinsText;
	/// <summary>
	/// Both lists are filled only in Start, so a fighter bought here stays in BMRemainingPlayerList
	/// until Start runs again.
	/// </summary>
	public List<CharacterInfo> BMUnlockedPlayerList = new List<CharacterInfo>();
	public List<CharacterInfo> BMRemainingPlayerList = new List<CharacterInfo>();
	
	// Use this for initialization
	void Start ()
	{	
        // Sixteen slots, 49 through 64 inclusive; slot 52, for example, reads the key
        // "BM_Unlocked_Player_52". PlayerPrefs.GetInt returns 0 for a missing key, so a slot never
        // bought counts as locked.
        for (int i = 49; i <= 64; i++)
        {
            if (PlayerPrefs.GetInt("BM_Unlocked_Player_" + i) == 1)
            {
                BMUnlockedPlayerList.Add(UFE.config.characters[i]);
            }
            else {
                BMRemainingPlayerList.Add(UFE.config.characters[i]);
            }

            
         }


        // Uses GLOBALS.totalCoins as it stands when the screen starts; OnBuyPlayer re-reads the
        // balance from PlayerPrefs before spending.
        totalCoinsText.text = "Total Coins : " + GLOBALS.totalCoins;
        // Start shows the first locked fighter; once all sixteen are bought there is none to show.
        // The pivot is half the texture size in pixels, e.g. 256x256 gives (128, 128).
        if (BMRemainingPlayerList.Count == 0)
            return;
        screenshotBMPlayer.sprite = Sprite.Create(BMRemainingPlayerList[0].profilePictureBMUnlockSlot, new Rect(0, 0, BMRemainingPlayerList[0].profilePictureBMUnlockSlot.width, BMRemainingPlayerList[0].profilePictureBMUnlockSlot.height),
            new Vector2(0.5f * BMRemainingPlayerList[0].profilePictureBMUnlockSlot.width, 0.5f * BMRemainingPlayerList[0].profilePictureBMUnlockSlot.height));
        nameBMPlayer.text = BMRemainingPlayerList[0].characterName;
        requiredCoinsText.text = "Required Coins : " + BMRemainingPlayerList[0].updateMECoins;

        // Stores the asset's name, not the displayed characterName, because SetBMPlayerValue
        // matches on these names.
        GLOBALS.selectedBMPlayerName = BMRemainingPlayerList[0].name;

    }

    public virtual void NextBMPlayer()
    {
        if (moveCursorSound != null)
        {
            UFE.PlaySound(moveCursorSound);
        }
        if (BMRemainingPlayerList.Count == 0)
            return;
        // Stops at the last entry rather than wrapping: with three remaining fighters, index 2
        // stays 2 and the same fighter is redrawn.
        if (BMPlayerScrollingIndx < this.BMRemainingPlayerList.Count - 1)
        {
            BMPlayerScrollingIndx = BMPlayerScrollingIndx + 1;
        }

        screenshotBMPlayer.sprite = Sprite.Create(BMRemainingPlayerList[BMPlayerScrollingIndx].profilePictureBMUnlockSlot, new Rect(0, 0, BMRemainingPlayerList[BMPlayerScrollingIndx].profilePictureBMUnlockSlot.width, BMRemainingPlayerList[BMPlayerScrollingIndx].profilePictureBMUnlockSlot.height),
            new Vector2(0.5f * BMRemainingPlayerList[BMPlayerScrollingIndx].profilePictureBMUnlockSlot.width, 0.5f * BMRemainingPlayerList[BMPlayerScrollingIndx].profilePictureBMUnlockSlot.height));
        nameBMPlayer.text = BMRemainingPlayerList[BMPlayerScrollingIndx].characterName;
        requiredCoinsText.text = "Required Coins : " + BMRemainingPlayerList[BMPlayerScrollingIndx].updateMECoins;
        GLOBALS.selectedBMPlayerName = BMRemainingPlayerList[BMPlayerScrollingIndx].name;

    }
	
	public virtual void PreviousBMPlayer()
	{
		if (moveCursorSound != null){
            UFE.PlaySound(moveCursorSound);
        }
        if (BMRemainingPlayerList.Count == 0)
            return;
        // Stops at the first entry without wrapping around to the end of the list.
        if (this.BMPlayerScrollingIndx != 0){
			this.BMPlayerScrollingIndx = this.BMPlayerScrollingIndx - 1;}

		screenshotBMPlayer.sprite = Sprite.Create(BMRemainingPlayerList[BMPlayerScrollingIndx].profilePictureBMUnlockSlot, new Rect(0, 0, BMRemainingPlayerList[BMPlayerScrollingIndx].profilePictureBMUnlockSlot.width, BMRemainingPlayerList[BMPlayerScrollingIndx].profilePictureBMUnlockSlot.height),
    	new Vector2(0.5f * BMRemainingPlayerList[BMPlayerScrollingIndx].profilePictureBMUnlockSlot.width, 0.5f * BMRemainingPlayerList[BMPlayerScrollingIndx].profilePictureBMUnlockSlot.height));
		nameBMPlayer.text = BMRemainingPlayerList[BMPlayerScrollingIndx].characterName;
		requiredCoinsText.text = "Required Coins : " + BMRemainingPlayerList[BMPlayerScrollingIndx].updateMECoins;
		GLOBALS.selectedBMPlayerName = BMRemainingPlayerList[BMPlayerScrollingIndx].name;   


	}

	public void OnBuyPlayer()
	{
		if (BMRemainingPlayerList.Count == 0)
			return;
        // Reloads the saved balance so the check uses the persisted value. A price equal to the
        // balance is enough: 500 coins against a price of 500 leaves 0.
        GLOBALS.totalCoins=PlayerPrefs.GetInt("totalCoins");
        if (BMRemainingPlayerList[BMPlayerScrollingIndx].updateMECoins <= GLOBALS.totalCoins)
		{
			GLOBALS.totalCoins = GLOBALS.totalCoins - BMRemainingPlayerList[BMPlayerScrollingIndx].updateMECoins;
			PlayerPrefs.SetInt("totalCoins", GLOBALS.totalCoins);
			PlayerPrefs.Save();
			totalCoinsText.text = "Total Coins : " + GLOBALS.totalCoins;
			// The coins are saved first, then the flag is set from selectedBMPlayerName. That name
			// always matches the shown index because every redraw sets both.
			SetBMPlayerValue();
			GoToCharacterSelectionScreen();
		}
		else
		{
			// When coins are short, nothing is deducted or unlocked, and the coin screen opens
			// instead.
			UFE.StartGetMoreCoinsScreen();
		}
	}
	private void SetBMPlayerValue()
	{
		// Turns the name BM_n into the key for slot 49 + n, for example BM_3_Lee into
		// "BM_Unlocked_Player_52", the same key Start reads. A name outside this chain sets no
		// flag, though Save still runs.
		if (GLOBALS.selectedBMPlayerName == "BM_0_Dalek")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_49", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_1_Jin")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_50", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_2_Gabek")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_51", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_3_Lee")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_52", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_4_Valorie")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_53", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_5_Takeshi")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_54", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_6_Ahigo")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_55", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_7_Bataar")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_56", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_8_Clara")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_57", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_9_Clancy")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_58", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_10_Shinobi")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_59", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_11_Jari")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_60", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_12_Mardig")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_61", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_13_Kappo")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_62", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_14_Terro")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_63", 1);
		}
		else if (GLOBALS.selectedBMPlayerName == "BM_15_Dracco")
		{
			PlayerPrefs.SetInt("BM_Unlocked_Player_64", 1);
		}
		PlayerPrefs.Save();
    }
    
    public override void DoFixedUpdate(){
        base.DoFixedUpdate();
        AbstractInputController input1 = UFE.GetPlayer1Controller();
        AbstractInputController input2 = UFE.GetPlayer2Controller();
        
        // GetButtonDown on the horizontal axis moves one step per press instead of once per frame
        // while held; the sign of the raw axis picks the direction.
        float player1hAxis = input1.GetAxisRaw(input1.horizontalAxis);
        bool player1Pressed = input1.GetButtonDown(input1.horizontalAxis);

        float player2hAxis = input2.GetAxisRaw(input2.horizontalAxis);
        bool player2Pressed = input2.GetButtonDown(input2.horizontalAxis);

        if (player1Pressed)
        {
            // A positive axis steps back and a negative one steps forward through the list.
            if (player1hAxis > 0)
                PreviousBMPlayer();
            else if (player1hAxis < 0)
                NextBMPlayer();
        }
        // Each player's input is checked separately, so if both press in the same frame the
        // selection moves twice.
        if (player2Pressed)
        {
            if (player2hAxis > 0)
                PreviousBMPlayer();
            else if (player2hAxis < 0)
                NextBMPlayer();
        }
    }

    public override void OnShow (){
        base.OnShow();
        // The music and the load sound both wait for delayBeforePlayingMusic.
        if (this.music != null)
            UFE.DelayLocalAction(() => { UFE.PlayMusic(music); }, delayBeforePlayingMusic);
        // StopSounds runs at once, before the delayed onLoadSound starts, so it silences only
        // sounds from earlier screens.
        if (stopPreviousSoundEffectsOnLoad)
            UFE.StopSounds();
        if (this.onLoadSound != null)
            UFE.DelayLocalAction(() => { UFE.PlaySound(onLoadSound); }, delayBeforePlayingMusic);
    }	
}
