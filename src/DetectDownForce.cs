/*
 * A plate that reacts when a rigidbody of mass 5 or more is moving downward inside its trigger. It
 * then calls Push on the PushUp of the child named "Pusher", and stays unready for interTime
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetectDownForce : MonoBehaviour {

	Transform childTrans;
	public float interTime = 0.5f;
	public bool ready = true;
	float timeCount = 0;
	// Use this for initialization
	void Start () {
		// If there is no such child this stays null, and TriggerAction then does nothing.
		childTrans = transform.Find("Pusher");
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	void TriggerAction(){
		if(childTrans != null) {
			childTrans.GetComponent<PushUp>().Push();
		}		
	}
	IEnumerator interTimeCount(){
		timeCount = 0;
		// Adds frame time until interTime, 0.5 s by default, has passed.
		while(timeCount < interTime){
			timeCount += Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);
		}
		ready = true;
	}
	void OnTriggerStay2D(Collider2D collider){
		Rigidbody2D tmp = collider.gameObject.GetComponent<Rigidbody2D>();
		if (tmp != null) {
			if (tmp.velocity.y < 0 && ready && tmp.mass >= 5) {
				// ready is cleared before the coroutine starts, so further stay calls during the
				// wait are ignored.
				ready = false;
				StartCoroutine(interTimeCount());
				TriggerAction();
				Debug.Log ("get Force");
			}
		}
	}
}
