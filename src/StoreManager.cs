/*
 * Adds coins to the stored TotalCoins count, starting from zero when unset.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {
	public void addCoins (int coins) {
		PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins", 0) + coins);
	}
}
