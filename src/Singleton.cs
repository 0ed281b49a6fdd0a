using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	// Looked up each time: every level load brings its own T.
	public static T Instance {
		get { return FindObjectOfType<T> (); }
	}
}
