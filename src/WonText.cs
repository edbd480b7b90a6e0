using UnityEngine;

public class WonText : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Hands this object's UI Text to GameManager.gm.wonText, so the object needs a Text
        // component.
        GameManager.gm.wonText = gameObject.GetComponent<UnityEngine.UI.Text>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
