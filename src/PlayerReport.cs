/*
 * Sets up the player rig on load. Awake points the main camera's follow script at the Circle
 * child, and Start moves Circle, Square and the camera to GameManager.checkedPoint.
 */
using UnityEngine;

public class PlayerReport : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        Camera.main.GetComponent<myCameraFollow>().target = transform.Find("Circle").gameObject;
	}

    void Start()
    {
        transform.Find("Circle").position = GameManager.checkedPoint;
        transform.Find("Square").position = GameManager.checkedPoint;
        Camera.main.transform.position = GameManager.checkedPoint;
        Debug.Log("set camera to " + Camera.main.transform.position.ToString());
    }

    // Update is called once per frame
    void Update () {
		
	}
}
