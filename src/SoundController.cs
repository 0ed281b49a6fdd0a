using UnityEngine;

public class SoundController : MonoBehaviour {
	public AudioSource bikerSound, engineSound, buttonClick;

	// Turns the biker's running sound on or off.
	public void ref_BikerSound (bool status) {
		bikerSound.mute = !status;
	}

	public void bikeEngine () {
		engineSound.Play ();
	}

	public void PlayButtonClick () {
		buttonClick.Play ();
	}
}
