/*
 * Drives the slot game screen's controls: button handlers change the line count and per-line bet
 * held on SlotManager.instance, recompute the total bet and refresh the on-screen texts. A spin
 * starts only when the total bet fits the coins left. It first switches off the selected lines and
 * every button in AllGuiButton, and OnSpinComplete turns the buttons back on unless a free spin or
 * bonus round is active. The static instance set in Awake lets other scripts push coin, win and
 * per-line texts through UpdateGUI, UpdateWiningAmount and ShowPerLineWinAmount. Several handlers
 * set Game.currentGameState back to isReady.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake, so it points at the GUIManager that woke most recently.
    /// </summary>
    public static GUIManager instance;	
	
	public Camera guiCamera;
	public Text enabledLineText;
	public Text betAmountText;												
	public Text totalBetAmountText;
	public Text winingAmountText;
	public Text totalCoinText;
	public Text perLineWinText;				
	
	public GameObject specialPackPrefeb;
	public GameObject NewpayTablePopupPrefab;                               // New Pay Table Popup Prefab
	public GameObject storeScreenPopupPrefab;                               // Store Screen Popup Prefab
	/// <summary>
	/// These are the buttons that SetGuiButtonState toggles around a spin. Every entry needs a
	/// Button component, or GetComponent returns null and the loop throws.
	/// </summary>
	public GameObject [] AllGuiButton;
	public GameObject tutorialPrefab;
	
	private int flagCounter = 0;
	private float timeStart;
	private float timeEnd;
	
	#region private function .
	
	void Awake()
	{
        instance = this;
        // Settings load here, before Start reads Game.noOfCoinsLeft into the coin text.
        Game.LoadGameSettings();

        // Forces a 3:2 width-to-height ratio on the main camera whatever the screen size.
        Camera.main.aspect = 1.5f;
	}
	
	// use this for initialization 
	void Start () 
	{
		// Runs first so the total bet on SlotManager matches the selected lines and bet before the
		// texts below are filled in.
		CalculateTotalBetAmount();
		
		totalCoinText.text          = Game.noOfCoinsLeft.ToString();
		betAmountText.text          = SlotManager.instance.betPerLineAmount.ToString();
		winingAmountText.text       = "0";
		enabledLineText.text        = SlotManager.instance.noOfLinesSelected.ToString();
		
		ChangeLineInfoToTotalBet();
		AppsFlyerHandler.gameStartEvent(Game.getGameName (Game.currentTheme));
	}	
		
    internal void ChangeLineInfoToTotalBet(){

		// Example: 15 lines at 20 per line shows "Playing 15 Lines ( Total Bet = 300 )".
		// ShowPerLineWinAmount writes to the same text, so this call restores the summary after a
		// win message.
		perLineWinText.text = "Playing " + SlotManager.instance.noOfLinesSelected.ToString() + " Lines ( Total Bet = " + (SlotManager.instance.noOfLinesSelected * SlotManager.instance.betPerLineAmount).ToString() + " )";
    }	
	
	#endregion
	
	
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Debug.Log("hackyhack: escape pressed in android");
            Application.LoadLevel("Main Menu");
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("hackyhack: escape pressed in android");
            Application.LoadLevel("Main Menu");
        }
    }

    public void OnSpinButtonClicked(){
    
	    // A bet equal to the coins left is allowed; anything higher opens the special pack popup
	    // instead of spinning.
	    if( SlotManager.instance.totalBetAmount <= Game.noOfCoinsLeft )
		{	
		    // Lines and buttons are switched off before SlotManager starts the spin, and the
		    // buttons stay disabled until OnSpinComplete.
		    DisableAllLineOnSpinStart();
			SetGuiButtonState(false);
			SlotManager.instance.SpinButtonClicked();	
			Game.currentGameState = GameState.isReady;
		}else{
		
		    GameObject.Instantiate( specialPackPrefeb, Vector3.zero, Quaternion.identity );
			SoundFxManager.instance.specialPopupSound.Play();
			
		}			
	}
	
	
	
	// pay table button event control by editor .
	
	public void OnPayTableButtonClicked()
	{
        Debug.Log("hackyhack: pay table button clicked");
	
		if( TutorialScriptGamePlay.instance != null )
		{
			Debug.Log("hackyhack: TutorialScriptGamePlay reset Pay Table Button Position!");
			TutorialScriptGamePlay.instance.ResetPayTableButtonPosition ();
		}
	
        // if PayTablePopup is active then do nothing .
		Debug.Log("hackyhack: OKAY, MOVE 1");
        // A non-null PayTablePopupScript.instance means the pay table is already showing, so a
        // second tap does nothing further.
        if (PayTablePopupScript.instance != null)
        {
		    Debug.Log("hackyhack: OKAY, MOVE 2");
            return;
        }

		Debug.Log("hackyhack: OKAY, MOVE 3");
		SoundFxManager.instance.buttonTapSound.Play();
		
		// we open the NewpayTablePopup here...
		Debug.Log("hackyhack: OKAY, MOVE 4");
		// The pay table is an existing object that is switched on, not a new instance.
		NewpayTablePopupPrefab.gameObject.SetActive(true);
		
		Debug.Log("hackyhack: OKAY, MOVE 5");
		// After a finished spin, the shown win lines are hidden and the state returns to isReady;
		// any other state is left as it is.
		if( Game.currentGameState == GameState.isSpiningComplete  )
		{
		    Debug.Log("hackyhack: Game.currentGameState == GameState.isSpiningComplete");
			LineManager.instance.ShowEabledLine( false );
			Game.currentGameState = GameState.isReady;
		}else{
		    Debug.Log("hackyhack: Game.currentGameState != GameState.isSpiningComplete");
		}
		Debug.Log("hackyhack: OKAY, MOVE 6");
	}
	


    public void OnBuyButtonClicked()
    {			        // we do not show the store screen if it's already open .
        if (StoreScreen.instance)
        {
            return;
        }

        SoundFxManager.instance.buttonTapSound.Play();
        // The slot state is reset before the store screen is switched on.
        SlotManager.instance.ResetAll();

        storeScreenPopupPrefab.gameObject.SetActive(true);
    }
	
    public void OnMaxLineButtonClicked()
    {
        SlotManager.instance.ResetAll();
		SoundFxManager.instance.MaxLineButtonSound.Play();
        // 25 is also the top of the steps used by the line plus and minus buttons.
        SlotManager.instance.noOfLinesSelected = 25;
        LineManager.instance.ShowEabledLine( true );
		enabledLineText.text = SlotManager.instance.noOfLinesSelected.ToString();

	    CalculateTotalBetAmount();
		ChangeLineInfoToTotalBet();
		Game.currentGameState = GameState.isReady;
    }


    public void OnLinePlusButtonClicked()
    {
      SlotManager.instance.ResetAll();
      SoundFxManager.instance.buttonTapSound.Play();

      // Steps go 9, 15, 20, 25: from 9 up to 14 adds 6, anything else below 25 adds 5, and 25
      // stays put. A start below 9, such as 1, would step by 5 to 6.
      if (SlotManager.instance.noOfLinesSelected < 25)
      {
            if (SlotManager.instance.noOfLinesSelected >= 9 && SlotManager.instance.noOfLinesSelected < 15 )
            {
              SlotManager.instance.noOfLinesSelected += 6;
            }
            else
            {
              SlotManager.instance.noOfLinesSelected += 5;
            }
      }
			LineManager.instance.ShowEabledLine( true );
	 enabledLineText.text = SlotManager.instance.noOfLinesSelected.ToString();

	 CalculateTotalBetAmount();
	 ChangeLineInfoToTotalBet();
	 Game.currentGameState = GameState.isReady;
    }


    public void OnLineMinusButtonClicked()
    {
      SoundFxManager.instance.buttonTapSound.Play();

      // Nine is the floor; at 9 or below only the tap sound plays and nothing is reset.
      if (SlotManager.instance.noOfLinesSelected <= 9) return;

      SlotManager.instance.ResetAll();
      LineManager.instance.ShowEabledLine( false );

      if (SlotManager.instance.noOfLinesSelected > 9)
      {
            // Reverse of the plus steps: 25 to 20 to 15 by 5, then 15 to 9 by 6.
            if (SlotManager.instance.noOfLinesSelected > 15)
            {
              SlotManager.instance.noOfLinesSelected -= 5;
            }
            else
            {
              SlotManager.instance.noOfLinesSelected -= 6;
            }
      }

      LineManager.instance.ShowEabledLine( true );
	 enabledLineText.text = SlotManager.instance.noOfLinesSelected.ToString();

	 CalculateTotalBetAmount();
	 ChangeLineInfoToTotalBet();
	 Game.currentGameState = GameState.isReady;
    }


	
	public void OnBetPlusButtonClicked()
	{
		SlotManager.instance.ResetAll();
		SoundFxManager.instance.buttonTapSound.Play();


        // Steps: 10 up to 100 by 10, 100 up to 250 by 25, 250 up to 500 by 50. At 500 or above
        // nothing is added. Example: 100 becomes 125, and 250 becomes 300.
        if (SlotManager.instance.betPerLineAmount < 500)
        {
            if (SlotManager.instance.betPerLineAmount < 100)
            {
              SlotManager.instance.betPerLineAmount += 10;
            }
            else if (SlotManager.instance.betPerLineAmount >= 100 && SlotManager.instance.betPerLineAmount < 250)
            {
              SlotManager.instance.betPerLineAmount += 25;
            }
            else if (SlotManager.instance.betPerLineAmount >= 250)
            {
              SlotManager.instance.betPerLineAmount += 50;
            }
        }

		betAmountText.text = SlotManager.instance.betPerLineAmount.ToString();
		CalculateTotalBetAmount();
		ChangeLineInfoToTotalBet();
		
		if( Game.currentGameState == GameState.isSpiningComplete  )
		{
			LineManager.instance.ShowEabledLine( false );
			Game.currentGameState = GameState.isReady;
		}		
	}
	
	public void OnBetMinusButtonClicked()
	{
		SlotManager.instance.ResetAll();
		SoundFxManager.instance.buttonTapSound.Play();

        // Mirror of the plus steps with the bounds shifted. Above 250 subtracts 50 (300 to 250),
        // above 100 up to 250 subtracts 25 (125 to 100), and 100 or less subtracts 10, down to the
        // floor of 10.
        if (SlotManager.instance.betPerLineAmount > 10)
        {
            if (SlotManager.instance.betPerLineAmount > 250)
            {
                SlotManager.instance.betPerLineAmount -= 50;
            }
            else if (SlotManager.instance.betPerLineAmount > 100 && SlotManager.instance.betPerLineAmount <= 250)
            {
                SlotManager.instance.betPerLineAmount -= 25;
            }
            else if (SlotManager.instance.betPerLineAmount <= 100 )
            {
                SlotManager.instance.betPerLineAmount -= 10;
            }
        }

		betAmountText.text = SlotManager.instance.betPerLineAmount.ToString();
		CalculateTotalBetAmount();
		ChangeLineInfoToTotalBet();
		
		if( Game.currentGameState == GameState.isSpiningComplete  )
		{
			LineManager.instance.ShowEabledLine( false );
			Game.currentGameState = GameState.isReady;
		}	
	}
	
	
	
	public void onWatchVideoRewardedClicked()
	{	    
		SoundFxManager.instance.buttonTapSound.Play();
		ChartboostHandler.ShowRewardedVideo();
	}
	
	// back button event controll by editor .
	public void BackButtonClicked()
	{
		// The end event is sent before the menu scene loads.
		AppsFlyerHandler.endGameEvent(Game.getGameName (Game.currentTheme));
		
		SoundFxManager.instance.buttonTapSound.Play();
		Application.LoadLevel("Main Menu");
    }
		
    internal void OnSpinComplete()
    {
		// During free spins or a bonus round, the buttons stay disabled after a spin.
		if( !GameOperations.instance.isFreeSpinEnable && !LineManager.instance.isBonusRoundEnable ) 
		{	
			SetGuiButtonState( true );
		}
    }
	
	
	private void CalculateTotalBetAmount()
	{
		// Total is the per-line bet times the line count; for example, 25 per line on 20 lines
		// gives 500.
		SlotManager.instance.totalBetAmount = SlotManager.instance.betPerLineAmount * SlotManager.instance.noOfLinesSelected;
		// The scroll starts from the number currently shown in the total text and ends at the new
		// total. int.Parse throws if that text is not a whole number.
		ScrollTextScript.Scroll(totalBetAmountText,  int.Parse(totalBetAmountText.text), SlotManager.instance.totalBetAmount, 1.0f, 0f);
	}
	
	
	internal void UpdateWiningAmount()
	{
		winingAmountText.text = SlotManager.instance.currentSpinWinningAmount.ToString();
	}
	
	internal void UpdateGUI()
	{
		totalCoinText.text = Game.noOfCoinsLeft.ToString();
	}
	
	internal void ShowPerLineWinAmount( string winAmount )
	{
		perLineWinText.text = winAmount;
	}
	
	
	internal void DisableAllLineOnSpinStart()
	{
		// Walks only the first noOfLinesSelected entries, so lineItemScripts must hold at least
		// that many (up to 25).
		for (int i=0; i<SlotManager.instance.noOfLinesSelected; i++)
		{
			LineManager.instance.lineItemScripts[i].EnableLine( false );
		}
	}	
	
	internal void SetGuiButtonState( bool enable )
	{
		for (int i=0; i<AllGuiButton.Length; i++)
		{
			// Toggles the Button component's enabled flag, not its interactable flag.
			AllGuiButton[i].GetComponent<Button>().enabled = enable;
		}
	}
	
	private bool checkGuiButtonState()
	{
		// Returns true only when every button in AllGuiButton is enabled; an empty array gives
		// true.
		for (int i=0; i<AllGuiButton.Length; i++)
		{
			if( AllGuiButton[i].GetComponent<Button>().enabled == false )
			{
			  return false;
			}
		}
		return true;
	}
}
