// Stand-in for the ad and analytics integration layer, which is outside this code: each call is logged.
using UnityEngine;

public class IntegrationManager : MonoBehaviour {
	public static IntegrationManager Instance;

	void Awake () {
		Instance = this;
	}

	public void HomeButton () { Debug.Log ("IntegrationManager.HomeButton"); }
	public void ReplayButton () { Debug.Log ("IntegrationManager.ReplayButton"); }
	public void GamePausePanel () { Debug.Log ("IntegrationManager.GamePausePanel"); }
	public void GameCompletePanel () { Debug.Log ("IntegrationManager.GameCompletePanel"); }
	public void MoreGameExitPanel () { Debug.Log ("IntegrationManager.MoreGameExitPanel"); }
	// Calls back as a finished rewarded video does.
	public void ShowRewardedVideo (System.Action onComplete) {
		Debug.Log ("IntegrationManager.ShowRewardedVideo");
		onComplete ();
	}
	public void UpdateAnalytics (string eventName) { Debug.Log ("IntegrationManager.UpdateAnalytics " + eventName); }
}
