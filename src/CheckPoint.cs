/*
 * The first time the player enters the trigger, stores a respawn point in
 * GameManager.checkedPoint, recolours this object with colour type 1, disables its box collider so
 * it fires only once, and plays checkClip.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
	public bool playerChecked = false;
	public Vector3 recordedPosition;
	public AudioClip checkClip;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter2D(Collider2D collider){
		if (collider.CompareTag("Player") && !playerChecked) {

			playerChecked = true;
			recordedPosition = this.transform.position;
			// A checkpoint at (10, 0, 0) records (12, 2, 0).
			recordedPosition.x += 2;
			recordedPosition.y += 2;
			GetComponent<SpriteRenderer>().color = GameManager.gm.changeColor(1);
			GameManager.checkedPoint = recordedPosition;
			GetComponent<BoxCollider2D>().enabled = false;
			playClip(checkClip);
		}
	}

	/// <summary>
	/// A missing clip is logged and nothing plays.
	/// </summary>
	void playClip(AudioClip clip){
		if (clip == null) {
			Debug.Log("AUDIO CLIP IS NULL, ERROR");
			return;
		}
		Debug.Log("PlayClip");
		AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
	}
}
