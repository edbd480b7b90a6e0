using UnityEngine;

public class ChangeColor : MonoBehaviour {
	
	bool changed = false;
	public int resultColor = 3;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// changed is never set, so the colour is reapplied every frame once the body is dynamic.
		if (!changed && GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Dynamic) {
			GetComponent<SpriteRenderer>().color = GameManager.gm.changeColor(resultColor);
		}
	}
}
