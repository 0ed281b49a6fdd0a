/*
 * Runs the end-of-level panel and its one-time lucky-level bonus. Start pays the level-clear
 * coins, then looks up the next unclaimed lucky level in the PlayerPrefs keys "luckyLevelStatus"
 * plus an index, and unlocks the bonus button when the cleared level matches it. bonusClick leads
 * to showRewardPOP, which grants a random reward. disableCongratsPanel then marks that index
 * claimed and moves on to the next lucky level.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStatePanel : BaseUI
{
    public GameObject ref_HandPointing; 
    public AudioClip CoinSound;

    /// <summary>
    /// Bonus levels, searched in order; index i pairs with the stored flag "luckyLevelStatus"+i,
    /// where 1 means claimed and 0 (the default) means open.
    /// </summary>
    public int[] luckyLevels;

	int selectedLevel,levelStatus,currentLuckyLevel;
	public Text ref_BonusText;
    public Text ref_bonusMsg;
    public Button ref_Bonus_btn;
    public GameObject ref_congratsPanel;
	public Image ref_Locker, ref_inventory;
	public Sprite[] ref_inventorySprites;
	[HideInInspector]
	public StoreManager refStoreManager;

    int luckyNo;
    int luckyIndex;
	public bool isLevelClearState;
	[HideInInspector]
	public bool via_bonusPanel;

	void Awake()
	{
		// Freezes game time while this panel exists; Time.timeScale is global, so the pause lasts
		// until another script sets it back.
		Time.timeScale = 0;


    }
    void setLuckyLevelStatus()
	{
		
		selectedLevel = Singleton<GameController>.Instance.SelectedLevel;

		// Takes the first index whose level is at or above the selected level and is still
		// unclaimed. Example: luckyLevels {3,6,9}, SelectedLevel 5 gives index 1 and level 6. If
		// no index qualifies, luckyIndex and the bonus text keep their earlier values.
		for(int i=0;i<luckyLevels.Length;i++)
		{
			levelStatus = PlayerPrefs.GetInt("luckyLevelStatus"+i,0);

			if(selectedLevel <= luckyLevels[i] && levelStatus == 0)
            {
				luckyIndex = i;
				currentLuckyLevel = luckyLevels[i];
				ref_BonusText.text = "on Levl:" +currentLuckyLevel;	
				updateBonusStatus ();
				break;
            }
		}
	}
	

	void updateBonusStatus()
	{
		// The button unlocks only on a cleared level that equals the lucky level exactly: in the
		// example, clearing level 5 changes nothing, while clearing level 6 unlocks it.
		if (!isLevelClearState)
			return;
			
		if (selectedLevel == luckyLevels [luckyIndex]) {
			ref_Bonus_btn.interactable = true;
			if(ref_HandPointing != null)
				ref_HandPointing.SetActive (true);
			if (ref_Locker != null)
				ref_Locker.enabled = false;
		}
	}

	// Use this for initialization
	void Start () {

		if(isLevelClearState)
		{
			// Pays the run's Game_Cash (set by InGameGUI.call_game_end) plus 30 per level number,
			// so Game_Cash 120 on level 4 adds 240.
			Singleton<GameController>.Instance.storeManager.addCoins (Singleton<GameController>.Instance.Game_Cash + Singleton<GameController>.Instance.SelectedLevel * 30);
			IntegrationManager.Instance.GameCompletePanel ();	
			IntegrationManager.Instance.UpdateAnalytics("Mission Clear");
		}
       
		Singleton<GameController>.Instance.soundController.ref_BikerSound (false);

        setLuckyLevelStatus();
		// Assigned only here, after setLuckyLevelStatus, so openStore depends on Start having run.
		refStoreManager = FindObjectOfType<StoreManager> ();


    }

	public void openStore()
	{
		refStoreManager.gameObject.SetActive (true);
	}

	public void showRewardPOP()
	{
		
		// Lets disableCongratsPanel tell a closing reward popup from any other close of the panel.
		via_bonusPanel = true;
		AudioSource.PlayClipAtPoint (CoinSound,Camera.main.transform.position);
		// Unity's integer Random.Range excludes its maximum, so luckyNo is 1, 2 or 3, and
		// luckyNo-1 indexes sprites 0 to 2. Example: 2 shows sprite 1 and grants 30.
		luckyNo = Random.Range (1, 4);

        Debug.Log( "HELLO " + luckyNo);
        ref_inventory.GetComponent<Image>().sprite = ref_inventorySprites[luckyNo-1];
       
		if(luckyNo == 1)
		{ 
			ref_bonusMsg.text = "You have been awarded with 10 $";
			Singleton<GameController>.Instance.storeManager.addCoins (10);
		}
        else if(luckyNo == 2)
		{
			ref_bonusMsg.text = "You have been awarded with 30 $";
			Singleton<GameController>.Instance.storeManager.addCoins (30);
		}
        else if(luckyNo == 3)
		{
			ref_bonusMsg.text = "You have been awarded with 100 $";
			Singleton<GameController>.Instance.storeManager.addCoins (100);
		}
        ref_congratsPanel.SetActive(true);
    }

    public void disableCongratsPanel()
    {
		// Does nothing unless showRewardPOP has run since the last close, so no index is marked
		// claimed without a reward.
		if (!via_bonusPanel)
			return;
       


		PlayerPrefs.SetInt("luckyLevelStatus"+luckyIndex,1);
		// Moves to the next lucky level and clamps at the end: with three levels, claiming index 2
		// keeps index 2, and the text shows that last level again.
		luckyIndex ++;
		if(luckyIndex >= luckyLevels.Length)
		{
			luckyIndex = luckyLevels.Length - 1;
		}


		currentLuckyLevel = luckyLevels[luckyIndex];
				ref_BonusText.text = "Clear Levl:" + currentLuckyLevel;	
		
		ref_Bonus_btn.interactable = false;
        ref_congratsPanel.SetActive(false);
		if (ref_HandPointing != null)
			ref_HandPointing.SetActive (false);
		
		if (ref_Locker != null)
			ref_Locker.enabled = true;


		via_bonusPanel = false;
    }

	// Update is called once per frame
	void Update () {
	
	}

	public void bonusClick()
	{

		if (Singleton<GameController>.Instance.soundController != null)
			Singleton<GameController>.Instance.soundController.PlayButtonClick ();
		
		ref_congratsPanel.SetActive (true);
		showRewardPOP ();
	}
}
