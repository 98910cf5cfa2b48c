/*
 * Toggles a pause state keyed on the panel's visibility: showing the panel mutes the audio
 * listener and stops scaled time, hiding it restores both.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public GameObject panel;
	public GameObject sounds;
	private float timeScale;
	// Use this for initialization
	void Start () {
	}
	void Update () {
	}

	public void paused(){
		if (panel.activeInHierarchy) {
			sounds.GetComponent <AudioListener>().enabled = true;
			Time.timeScale=1;
			timeScale = Time.deltaTime;
			panel.SetActive(false);
		} 
		else {
			sounds.GetComponent <AudioListener>().enabled = false;
			Time.timeScale = 0;
			panel.SetActive (true);
		}
	}
}
