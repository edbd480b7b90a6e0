using UnityEngine;

// Used to report the ref to game manager
public class Reporter : MonoBehaviour {
	public string reporterName = "Sun";

	// Use this for initialization
	void Awake () {
		
	}

	/// <summary>
	/// This runs in Start rather than Awake so that GameManager.gm is already assigned by
	/// GameManager.Awake.
	/// </summary>
	void Start() {
		Debug.Log ("reporter");
		// Any name other than Sun or Clouds reports nothing.
		if (reporterName == "Sun") {
			Debug.Log ("report sun");
			GameManager.gm.sun = this.gameObject;
		} else if (reporterName == "Clouds") {
			Debug.Log ("report clouds");
			GameManager.gm.clouds = this.gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
