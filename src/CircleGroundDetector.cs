/*
 * A child trigger that reports to the parent's CircleMove, every frame, whether it is on the
 * ground. touchCount counts entered minus exited colliders that are tagged Ground or have a
 * Rigidbody2D. Trigger stay sets touchingGround, and Update clears it only once the count is zero.
 */
using UnityEngine;

public class CircleGroundDetector : MonoBehaviour {
	public bool touchingGround = false;
	public int touchCount = 0;
	CircleMove cm;
	Vector3 offset;
	// Use this for initialization
	void Start () {
		// The world offset from the parent is captured once and reapplied each frame, so the
		// detector keeps the same place relative to the parent while the parent rolls.
		offset = this.transform.parent.position - transform.position;
		cm = this.transform.parent.gameObject.GetComponent<CircleMove> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (touchCount == 0) {
			touchingGround = false;		
		}

		if (cm != null) {
			cm.setGrounded (touchingGround);		
		} else {
			Debug.Log ("CircleMove is null in circle");
		}

		transform.position = transform.parent.position - offset;
	}
	
	void OnTriggerEnter2D(Collider2D collider){
		if (collider.gameObject.tag == "Ground" || collider.gameObject.GetComponent<Rigidbody2D>() != null) {
			// Player-tagged colliders are never counted.
			if (collider.gameObject.tag != "Player"){
				touchCount++;
			}
		}
	}
	
	void OnTriggerStay2D(Collider2D collider){
		if (collider.gameObject.tag == "Ground" || collider.gameObject.GetComponent<Rigidbody2D>() != null) {
			if (collider.gameObject.tag != "Player"){
				touchingGround = true;
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D collider) {
		if (collider.gameObject.tag == "Ground" || collider.gameObject.GetComponent<Rigidbody2D>() != null) {
			if (collider.gameObject.tag != "Player"){
				touchCount --;
			}
		}
	}
}
