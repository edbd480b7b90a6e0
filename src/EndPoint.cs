using UnityEngine;

public class EndPoint : MonoBehaviour {
	public bool won = false;
	public bool resetAllInReplay = false;
	public string nextLevel = "Level2";
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerEnter2D(Collider2D collider){
		if (collider.CompareTag ("Player") && !won) {
			won = true;

			// For the tutorial or a replay reset, the restart flag makes loadScene swap in the
			// cube sun and clouds.
			if (resetAllInReplay || nextLevel == "tutorial") {
				GameManager.gm.gameRestart = true;
			}

			GameManager.gm.levelWon(nextLevel);
		}
	}
}
