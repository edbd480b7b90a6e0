using UnityEngine;

//follow the target and hand it to the auto zoom of this camera
public class myCameraFollow : MonoBehaviour {
	public GameObject target;
	//the point the camera is heading for
	public Vector3 endPosition;
	public float speed = 5;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (target == null) {
			return;
		}
		endPosition = target.transform.position;
		endPosition.z = transform.position.z;
		transform.position = Vector3.Lerp (transform.position, endPosition, speed * Time.deltaTime);
		GetComponent<AutoZoom> ().updateZoom (target);
	}
}
