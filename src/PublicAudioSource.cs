using UnityEngine;

public class PublicAudioSource : MonoBehaviour {
	public static PublicAudioSource publicAudio;
	public AudioClip absorbingClip;
	public AudioClip absorbing;
	AudioSource source;
	// Use this for initialization
	void Start () {
		// The first instance becomes the shared player and any later one destroys its own
		// GameObject, though it still runs the rest of Start.
		if (publicAudio == null) {
			publicAudio = this;
		} else {
			Destroy (this.gameObject);
		}
		source = GetComponent<AudioSource> ();
		if (source == null) {
			Debug.Log("NO Audio souce attach, error");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//play audio
	public void playAudio(AudioClip clip = null) {
		if (clip == null) {
			source.clip = absorbingClip;	
		} else {
			source.clip = clip;		
		}
		// Enabling the AudioSource is what starts playback, so Play is never called; this relies
		// on the source playing when it is enabled.
		source.enabled = true;
	}
	
	//stop audio playing
	public void stopAudio() {
		source.enabled = false;
	}
}
