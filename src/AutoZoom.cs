/*
 * Moves the attached camera's field of view smoothly toward targetView. updateZoom derives that
 * target from an object's height, and setZoom sets it directly. A coroutine started on the first
 * Update moves fieldOfView a fraction of the remaining gap at each step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoZoom : MonoBehaviour {
	Camera camera;
	public float enlargeView = 120;
	public float MaxenlargeView = 160;
	public float MinView = 30;
	public float normaleView = 60;
	public float smallView = 30;
	
	public float DefaultzoomTime = 1;
	public float zoomTime = 1;
	public int zoomFactor = 2; 
	
	public bool autoZoom = true;
	float targetView = 60;
	bool zoomStarted = false;
	void Awake(){
		targetView = normaleView;	
	}
	
	// Use this for initialization
	void Start () {
		camera = GetComponent<Camera>();
		if (camera == null) {
			Debug.Log("error, no camera attached");	
		}
	}
	
	void Update(){
		if (!zoomStarted) {
			zoomStarted = true;
			StartCoroutine(zoomView());	
		}
	}
	
	public void updateZoom(GameObject targetObject){
		if (targetObject == null) {
			Debug.Log ("target is null, error");
			return;
		}
		if (!autoZoom) {
			return;
		}
		zoomTime = DefaultzoomTime;
		float targetY = targetObject.transform.position.y;
		
		// Higher targets widen the view, clamped to MinView through MaxenlargeView. For example, y
		// = 3 gives 60 + 2*(3+2) = 70, and y = -20 gives 24, raised to 30.
		targetView = normaleView + zoomFactor * (targetY + 2);
		
		if (targetView > MaxenlargeView) {
			targetView = MaxenlargeView;	
		}
		if (targetView < MinView) {
			targetView = MinView;	
		}
	}
	
	public void setZoom(float view){
		if (view < 0) {
			Debug.Log ("camera view is our of bound");	
			return;
		}
		if (view > targetView) {
			// zoomTime becomes the ratio of the larger view to the smaller, so bigger jumps take
			// longer; going from 60 to 120 gives zoomTime 2.
			zoomTime = view / targetView;
		} else {
			zoomTime = targetView / view;
		}
		targetView = view;
	}
	
	IEnumerator zoomView(){
		while (true) {
			// The camera stays put while autoZoom is false.
			if (targetView != camera.fieldOfView && autoZoom) {
				// Each step covers deltaTime/zoomTime of the gap, so the view eases in; with
				// zoomTime 1 and 0.02 s frames it moves 2% of the remaining difference.
				float count = zoomTime/(Time.deltaTime);
				float delta = (targetView - camera.fieldOfView);
				camera.fieldOfView = camera.fieldOfView + (delta / count);
			}
		
			yield return new WaitForSeconds(Time.deltaTime);
		}
	}
}
