using UnityEngine;

public class EndTips : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// These children must exist, or Find returns null and .gameObject throws.
		GameManager.gm.restartTips = transform.Find("Restart").gameObject;
		GameManager.gm.continueTips = transform.Find("NextLevel").gameObject;	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
