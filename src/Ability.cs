using UnityEngine;

/// <summary>
/// This has no behaviour; it may be a component that exists only to be attached.
/// </summary>
public class Ability : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
