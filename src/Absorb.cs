/*
 * Lets the player pick up a "MovableBlock" by holding Fire3 near it for absorbingTime seconds, and
 * drop it again with a later Fire3 press. The trigger callbacks remember one nearby block while
 * nothing is held. Each frame Update runs absorb and then dropSquare. A pickup reparents and hides
 * the block, calls its PowerUp, and shows cude in the block's colour. While absorbing, this sprite
 * is made transparent and the shared audio plays.
 */
using UnityEngine;

public class Absorb : MonoBehaviour {
	
	public bool tutorialMode = false;
	/// <summary>
	/// True while nothing is held; it decides whether the trigger callbacks and absorb act or only
	/// dropSquare does.
	/// </summary>
	public bool empty = true;
	public bool absorbing = false;
	public bool targetNear = false;
	public float absorbingTime = 1.5f;
	public float timeCount = 0;
	public GameObject cude;
	GameObject target;
	/// <summary>
	/// The block's own parent is kept so tutorial mode can put the block back under it on drop.
	/// </summary>
	Transform targetParent;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if (absorbing) {
			PublicAudioSource.publicAudio.playAudio ();	
			Color tmp = GetComponent<SpriteRenderer> ().color;
			tmp.a = 0;
			GetComponent<SpriteRenderer> ().color = tmp;
		} else {
			PublicAudioSource.publicAudio.stopAudio();	
			Color tmp = GetComponent<SpriteRenderer> ().color;
			tmp.a = 255;
			GetComponent<SpriteRenderer> ().color = tmp;
		}
		// absorb returns at once when something is held and dropSquare returns when nothing is, so
		// one Fire3 press either starts absorbing or drops, never both.
		absorb ();
		dropSquare ();
	}
	
	
	void OnTriggerStay2D(Collider2D collider) {
		
		if (empty && collider.CompareTag ("MovableBlock")) {
			// Only the first block seen is kept; other blocks are ignored until this target is
			// cleared.
			if (!targetNear) {
				targetNear = true;
				target = collider.gameObject;
				targetParent = target.transform.parent;

			}
		}
	}
	
	void OnTriggerExit2D(Collider2D collider) {
		// Only the current target leaving the range stops absorbing and clears the target.
		if (empty && collider.CompareTag ("MovableBlock")) {
			if (collider.gameObject == target) {
				absorbing = false;
				targetNear = false;
				target = null;
				targetParent = null;
			}
		}
	}
	
	void absorb(){
		if (!empty || target == null || !targetNear) {
			return;
		}
		// A press restarts the timer from zero and a release cancels it, so the button must be
		// held without a break.
		if (Input.GetButtonDown ("Fire3") && targetNear ) {
			absorbing = true;
			timeCount = 0;
		}
		if (Input.GetButtonUp("Fire3")) {
			absorbing = false;
			timeCount = 0;
		}
		if (!targetNear || !absorbing) {
			return;
		}
		timeCount += Time.deltaTime;
		// With absorbingTime 1.5 at 60 frames per second, this takes about 90 held frames.
		if (timeCount >= absorbingTime) {
			empty = false;
			// The block is reparented before it is deactivated, so it travels with this object
			// while hidden.
			target.transform.parent = this.transform;
		
			Color tmp = target.GetComponent<SpriteRenderer>().color;
			target.GetComponent<PowerUp>().powerUp();
		
			target.SetActive(false);
			
			cude.SetActive(true);
			cude.GetComponent<SpriteRenderer>().color = tmp;
			Debug.Log ("absorbed");

			absorbing = false;
			timeCount = 0;
		}
	}
	
	void dropSquare(){
		if (empty) {
			return;
		}
		if( Input.GetButtonDown("Fire3") ){
			Debug.Log ("press E");
			target.SetActive(true);
			target.GetComponent<PowerUp>().powerDown();
			target.transform.parent = null;
			// The block is placed 2 units to the right of this object.
			Vector3 pos = this.transform.position;
			pos.x += 2;
			if (tutorialMode && targetParent != null) {
				target.transform.parent = targetParent;	
			}
			target.transform.position = pos;
			
			empty = true;
			// targetNear is cleared, so the next pickup waits until a block is seen in trigger
			// stay again.
			targetNear = false;
			target = null;
			cude.SetActive (false);
		}
	}
}
