/*
 * Detects when a rigidbody of at least criticalMass is above it inside its trigger, and sets
 * active. In mode "disable", attachObject is hidden while active. In mode "countTime", keeping it
 * active for longer than criticalTime enables a Text on attachObject and calls
 * GameManager.levelWon("Level1").
 */
using UnityEngine;
using UnityEngine.UI;

//attach object to an switch component, switch can be disable or disappear when
//detect enough power force
public class AttachObject : MonoBehaviour {
	public GameObject attachObject;
	public string mode = string.Empty;
	public bool active = false;
	public float criticalMass = 1f;
	public float criticalTime = 3f;
	public float countTime = 0;
	/// <summary>
	/// Makes the countTime win fire only once for this object.
	/// </summary>
	bool reload = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (mode == "disable") {
			if (active == true) {
				attachObject.SetActive (false);
			} else {
				attachObject.SetActive (true);
			}
		}

		if (mode == "countTime") {
			if(active){
				countTime += Time.deltaTime;
			} else {
				// The timer resets whenever the switch is inactive, so the weight must stay; with
				// criticalTime 3 it takes more than 3 unbroken seconds.
				countTime = 0;
			}
			
			if(countTime > criticalTime && !reload){
				
				attachObject.GetComponent<Text>().enabled = true;
				GameManager.gm.levelWon("Level1");
				reload = true;
			}
		}
	}
	
	void OnTriggerStay2D(Collider2D collider){
		
		Rigidbody2D rb2 = collider.gameObject.GetComponent<Rigidbody2D>();
		if (rb2 != null) {
			// Only bodies whose position is higher than this object's count, on stay and on exit
			// alike.
			if (collider.transform.position.y > transform.position.y ) {
				if (rb2.mass >= criticalMass) {
					active = true;
				}
			}
		}
	}
	
	void OnTriggerExit2D(Collider2D collider) {
		Rigidbody2D rb2 = collider.gameObject.GetComponent<Rigidbody2D>();
		if (rb2 != null) {
			if (collider.transform.position.y > transform.position.y ) {
				if (rb2.mass >= criticalMass ) {
					// Any qualifying body leaving clears active; a body still inside sets it again
					// on its next stay call.
					active = false;
				}
			}
		}
		
				
	}
}
