using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

//pop blockes will be in specific colors
public class GameManager : MonoBehaviour {
	
	public static GameManager gm;
	public static Color KinematicColor;
	public static Color TriggerColor;
	public static Color PushColor;
	public static Color NormalColor;
	public static Color moveableColor;
	public GameObject kineBlock;
	public GameObject triBlock;
	public GameObject pusBlock;
	public GameObject norBlock;
	public GameObject movBlock;
	
	public Text wonText;
	public bool wonGame = false;

	public GameObject restartTips;
	public GameObject continueTips;
	public Vector3 gameStartPosition;
	public static Vector3 checkedPoint = new Vector3(0, 0,0);
	public Vector3 showedCheckPoint = Vector3.zero;
	//current level name
	public string loadLevel = string.Empty;

	public string levelName = string.Empty;

	public AudioClip levelWonClip;

	public GameObject clouds;
	public bool updateCloud = false;
	public Sprite cloudSprite;

	public GameObject sun;
	public bool updateSun = false;
	public Sprite sunSprite;
	public Sprite cubedSunsSprite;
	public Sprite cubeCloudsSprite;

	public bool gameRestart = false;
	// Use this for initialization
	// in this game manage logic, the color to pop will be the same for every level or scene
	// if you want two different objects pop at the same time, you should add another script to manage
	void Awake () {
		Debug.Log ("GM awake");


		//if current checkpoint is not set, set it to start pos according to the scene name
		if(checkedPoint == Vector3.zero) {
			checkedPoint = getStartPosition(SceneManager.GetActiveScene().name);
		}

		// The colours are read before the singleton check, so a duplicate manager still overwrites
		// the static colours.
		KinematicColor = kineBlock.GetComponent<SpriteRenderer> ().color;
		TriggerColor = triBlock.GetComponent<SpriteRenderer> ().color;
		PushColor = pusBlock.GetComponent<SpriteRenderer> ().color;
		NormalColor = norBlock.GetComponent<SpriteRenderer> ().color;
		moveableColor = movBlock.GetComponent<SpriteRenderer> ().color;

		if (gm != null) {
			// This destroys only the component, not its GameObject.
			Destroy(this);
		} else{
			gm = this;
		}
	}

	void Start(){
		updateSun = false;
		updateCloud = false;
		wonGame = false;
		levelName = SceneManager.GetActiveScene().name;
		// DontDestroyOnLoad keeps this manager across scenes, so per-scene references such as sun
		// and clouds are re-reported by Reporter and EndTips.
		DontDestroyOnLoad (this);
	}

	// Update is called once per frame
	void Update () {
		
		//show current check pos
		showedCheckPoint = checkedPoint;
		
		updateSunSprite ();
		updateCloudSprite ();
		if (Input.GetKeyDown ("w")) {
			resetPosition();
			Debug.Log("Gm press 1");
		}

		if (Input.GetKeyDown ("q")) {
			levelWon("Level2");
		}
		wonCheck ();
		
	}
	
	public Color changeColor(int type){	// change color according to the input type
		if (type == 0) {
			return KinematicColor;
		} else if (type == 1) {
			return TriggerColor;
		} else if (type == 2) {
			return PushColor;
		} else if (type == 3) {
			return NormalColor;
		} else {
			return moveableColor;	
		}
	}

	//restart this scene by replay this scene
	public void resetPosition() {
		Debug.Log("reset position");
		// The reset key does nothing after a win; the win menu handles reloading instead.
		if (wonGame) {
			return;	
		}
		updateSun = false;
		updateCloud = false;
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}


	Vector3 getStartPosition(string level){
		if (level == "Level1") {
			return new Vector3(-24, 0, 0);	
		} else if (level == "tutorial") {
			return new Vector3(-27, 2, 0);	
		} else if (level == "Level2") {
			return new Vector3(0, 3, 0);
		}
		return Vector3.zero;
	}
	public void loadLevel1Scene(float delay= 0f){
		wonText.enabled = true;

		gameStartPosition = getStartPosition("Level1");
		checkedPoint = getStartPosition("Level1");
		sunSprite = cubedSunsSprite;
		cloudSprite = cubeCloudsSprite;
		StartCoroutine(delayLoadScene(delay, "Level1"));
	}
	public void loadLevel2Scene(float delay = 0f){
		wonText.enabled = true;
		checkedPoint = getStartPosition("Level2");
		StartCoroutine(delayLoadScene(delay, "Level2"));
	}
	public void loadTutorialScene(float delay = 0f){
		
		wonText.enabled = true;
		gameStartPosition = getStartPosition("tutorial");
		checkedPoint = getStartPosition("tutorial");
		
		StartCoroutine(delayLoadScene(delay, "tutorial"));
	}
	
	IEnumerator delayLoadScene(float delay, string sceneName){
	
		float count = 0;
		while (count < delay) {
			count += Time.deltaTime;
			yield return new WaitForSeconds(Time.deltaTime);	
		}
		wonGame = false;
		SceneManager.LoadScene(sceneName);
	}
	void loadScene(string name, float delay = 0f){
		updateSun = false;
		updateCloud = false;
		if (name == "Level1") {
			loadLevel1Scene(delay);
		} else if (name == "tutorial") {

			if(gameRestart){
				restartGame();
			}
			loadTutorialScene(delay);
		} else if (name == "Level2") { //level2
			loadLevel2Scene(delay);
		}
	}

	//mark the level as won and remember the level to load next
	public void levelWon(string nextLevelName = ""){
		Debug.Log ("lelvelWon");
		playClip (levelWonClip);
		
		// An empty name means replaying the current scene.
		if (nextLevelName == string.Empty) {
			nextLevelName = SceneManager.GetActiveScene().name;
		}

		wonGame = true;
		loadLevel = nextLevelName;
		updateSun = false;
		updateCloud = false;
	}
	
	void wonCheck() {
		if (!wonGame) {
			return;	
		}
		
		wonText.enabled = true;
		restartTips.SetActive (true);
		continueTips.SetActive (true);

		// Jump replays the current scene and Fire2 loads the level stored by levelWon; both are
		// checked every frame while won.
		if (Input.GetButtonDown ("Jump")) {
			loadScene(SceneManager.GetActiveScene().name, 0f);
		} else if (Input.GetButtonDown ("Fire2")) {
			Debug.Log ("LOAD LEVEL: " + loadLevel);
			loadScene(loadLevel, 0f);
		}
	}	

	//update sun sprite if replace it with cube
	void updateSunSprite(){
		// The sprite is reassigned only when it differs from sunSprite, so this is cheap to call
		// every frame.
		if (sun == null || sun.GetComponent<SpriteRenderer> ().sprite == sunSprite) {
			return;	
		}
		sun.GetComponent<SpriteRenderer> ().sprite = sunSprite;
		updateSun = true;
	}

	//update cloud sprite if replace it with cube
	void updateCloudSprite(){
		// Only the first child is compared, on the assumption that all clouds share one sprite.
		if (clouds == null || clouds.transform.GetChild (0).gameObject.GetComponent<SpriteRenderer> ().sprite == cloudSprite) {
			return;	
		}

		for (int i = 0; i < clouds.transform.childCount; i++) {
			GameObject cloud = clouds.transform.GetChild(i).gameObject;
			cloud.GetComponent<SpriteRenderer>().sprite = cloudSprite;       
		}
		updateCloud = true;
	}

	void playClip(AudioClip clip){
		if (clip == null) {
			Debug.Log("AUDIO CLIP IS NULL, ERROR");
			return;
		}
		Debug.Log("PlayClip");
		AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
	}

	//if player enter the same scene, substitude the sun and clounds in first level
	void restartGame(){
		sunSprite = cubedSunsSprite;
		cloudSprite = cubeCloudsSprite;
		gameRestart = false;
	}
}
