/*
 * Button handlers for a pause panel: resume restores biker sound and time and hides the panel,
 * while mainmenu and restart restore time, notify IntegrationManager, then load a scene, restart
 * also deducting cash first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BaseUI : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void resume()
    {
        Singleton<GameController>.Instance.soundController.ref_BikerSound(true);
        Time.timeScale = 1;
       
        gameObject.SetActive(false);
    }

    public void mainmenu()
    {
        // Time.timeScale survives scene loads, so it is reset before leaving.
        Time.timeScale = 1;
        IntegrationManager.Instance.HomeButton();

        SceneManager.LoadScene("MainMenu");
    }

    public void restart()
    {
        Singleton<GameController>.Instance.soundController.ref_BikerSound(true);
        Singleton<GameController>.Instance.deductCash();
        Time.timeScale = 1;
        IntegrationManager.Instance.ReplayButton();

      
        SceneManager.LoadScene("level2");
    }
}
