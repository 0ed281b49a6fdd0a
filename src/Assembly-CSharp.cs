/// <summary>
/// Two dismissable panel behaviours that hide their own GameObject.
/// </summary>
public class MiniPanel : UnityEngine.MonoBehaviour {
	public UnityEngine.UI.Text ref_Title, ref_message;	
	public UnityEngine.GameObject gam;
	void Start () {
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Reactivates gam before hiding this panel, so gam must be assigned.
	/// </summary>
	public void DisableMe(){   
		gam.SetActive(true);
		gameObject.SetActive(false);
	}
}
public class MoreGameExit : UnityEngine.MonoBehaviour {
	
	
	void Start () {
	
	}

	public void Disable(){
		// The panel hides even when no IntegrationManager instance exists.
		if(IntegrationManager.Instance != null) {
			IntegrationManager.Instance.MoreGameExitPanel ();
		}
		gameObject.SetActive(false);
	}
}
