// Stand-in for the ad manager, the object tagged "ad_manager", which is outside this code: each call is logged.
using UnityEngine;

public class AdManager : MonoBehaviour {
	public void HideBanner () { Debug.Log ("AdManager.HideBanner"); }
	public void submit_scores (int score) { Debug.Log ("AdManager.submit_scores " + score); }
}
