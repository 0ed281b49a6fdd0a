/*
 * Requests a rewarded video and passes videoCompleteCB as its callback, which resumes game time
 * and adds 100 coins; popUPStatus shows or hides the popup object.
 */
using UnityEngine;
using UnityEngine.UI;

public class OutofCash : MonoBehaviour {

	public Image videoBtn;

	public GameObject ref_POP;
	void OnEnable()
	{

	}

	// Use this for initialization
	void Start () {
	}

	public void WatchVideo()
	{
		ShowRewardedAd ();
	}

	public void videoCompleteCB()
	{
		// A timeScale of 1 restores normal speed if it had been set to 0.
		Time.timeScale = 1;

		Singleton<GameController>.Instance.storeManager.addCoins(100);
	}

	public void popUPStatus(bool status)
	{
		ref_POP.SetActive (status);
	}


	public void ShowRewardedAd()
	{
		IntegrationManager.Instance.ShowRewardedVideo (videoCompleteCB);
	}
}
