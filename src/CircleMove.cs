using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CircleMove : MonoBehaviour {
	
	public float moveForce = 50;
	public float rotatePwr = 50;
	public float jumpPwr = 50;
	public float jumpSpeed = 20;
	public int groundedVertex;

	public float maxForceSpeed = 5;
	public float jumpCountDown = 1;
	public bool grounded = false;

	//The factor to accelerate when direction is against attach force
	public int deccelerateFactor = 2;
	public bool jumpCooling = false;
	public AudioClip landClip;
	public AudioClip powerJumpClip;
	public AudioClip jumpClip;
	public AudioClip PowerUpClip;
	public AudioClip powerDownClip;
	Rigidbody2D rb2D;
	float rotationSpeed;
	float mass;
	bool jumpPowerUp = false;


	// Use this for initialization
	void Start () {
		rb2D = GetComponent<Rigidbody2D>();
		// The forces are scaled by mass so that tuning values act the same whatever the Rigidbody
		// mass.
		mass = rb2D.mass;
		rotatePwr *= mass;
		jumpPwr *= mass;
		moveForce *= mass;
	}
	
	
	
	// Update is called once per frame
	void Update () {

		if (grounded) {
			rb2D.constraints = RigidbodyConstraints2D.None;
		}

		//Press Key to Jump
		if (Input.GetButtonDown("Fire1") && grounded && !jumpCooling ) {

			StartCoroutine(coolDown());

			// Clearing the vertical speed first makes the jump height independent of any prior
			// fall or rise.
			Vector3 tmpSpeed = rb2D.velocity;
			tmpSpeed.y = 0;
			rb2D.velocity = tmpSpeed;
			tmpSpeed = rb2D.velocity;
			// The jump sets velocity through jumpSpeed; jumpPwr is only scaled and is not applied
			// here.
			tmpSpeed += new Vector3(0, jumpSpeed, 0);
			rb2D.velocity = tmpSpeed;
			if (!jumpPowerUp) {
				playClip (jumpClip);


			} else {
				playClip (powerJumpClip);
			}
		}


		//jump a short distance if fire1 is up before reach top
		if (rb2D.velocity.y > 0 && Input.GetButtonUp ("Fire1")) {
			// Releasing Fire1 while rising cuts the upward speed to zero, which gives a short hop.
			Vector3 tmpSpeed = rb2D.velocity;
			tmpSpeed.y = 0;
			rb2D.velocity = tmpSpeed;
		}

		getConstForceInput ();
		
	}
	
	//const speed input
	void getConstForceInput(){
		//deceleration
		if (Mathf.Abs (rb2D.velocity.x) > maxForceSpeed) {
			// The horizontal speed is clamped back to maxForceSpeed.
			Vector3 tmpSpeed = rb2D.velocity;
			tmpSpeed.x = tmpSpeed.x/Mathf.Abs (tmpSpeed.x)*maxForceSpeed;
			rb2D.velocity = tmpSpeed;
		}

		if (!grounded) {
			return;	
		}

		float moveDir = Input.GetAxisRaw ("Horizontal");
		//if speed is over the limit, 
		if (rb2D.velocity.magnitude > maxForceSpeed) {
			//if left and right are same ,ignore
			if(rb2D.velocity.x*moveDir > 0){
				return;
			}
		}

		//action to accelerate if come to stop or from left to right
		if (rb2D.velocity.x * moveDir < 0) { //if input come to different direction, accelration
			// Reversing at more than half the cap uses deccelerateFactor times the force, so the
			// ball brakes harder.
			if(Mathf.Abs (rb2D.velocity.x) > maxForceSpeed/2) {
				rb2D.AddForce (new Vector2 (moveDir * moveForce*deccelerateFactor, 0));
			} else{
				rb2D.AddForce (new Vector2 (moveDir * moveForce, 0));
			}
		} else {	
			rb2D.AddForce (new Vector2 (moveDir * moveForce, 0));
		}

	}
	
	void getConstSpeedInput(){
		if (!grounded || rb2D.velocity.magnitude > maxForceSpeed) {
			return;	
		}
		
		float moveDir = Input.GetAxisRaw("Horizontal");
		
		Vector3 tmpSpeed = new Vector3 (moveDir*maxForceSpeed, 0, 0);
		
		rb2D.velocity = tmpSpeed;
	}
	
	//unused function
	void getForceInput(){
		if (!grounded || rb2D.velocity.magnitude > maxForceSpeed) {
			return;	
		}
		
		if(Input.GetButton("Fire1")){
			Debug.Log("fire1");
			rb2D.AddForce(new Vector2(moveForce, 0));
		}
		if(Input.GetButton("Fire2")){
			Debug.Log("fire2");
			rb2D.AddForce(new Vector2(-moveForce, 0));
		}
	}
	//unused function
	void getRotateInput(){
		
		if (!grounded) {
			return;	
		}
		if( Input.GetButtonDown("Fire1") ){
			Debug.Log("fire1");
			rb2D.AddForceAtPosition( new Vector2(rotatePwr, rotatePwr), new Vector2(transform.position.x-0.5f, transform.position.y+0.5f));
		}
		if( Input.GetButtonDown("Fire2") ){
			Debug.Log("fire2");
			rb2D.AddForceAtPosition(new Vector2(-rotatePwr, rotatePwr) , new Vector2(transform.position.x+0.5f, transform.position.y+0.5f));
		}
	}
	
	/// <summary>
	/// This blocks repeat jumps for jumpCountDown seconds.
	/// </summary>
	IEnumerator coolDown(){
		jumpCooling = true;
		yield return new WaitForSeconds( jumpCountDown );
		jumpCooling = false;
	}
	
	public void setGrounded(bool touchGround){
		//get the first touch the ground
		if(!grounded && touchGround){
			Debug.Log ("LAND");
			playClip (landClip);
		}
		grounded = touchGround;
	}

	public void powerUp(int powerType, int power = 1, PhysicsMaterial2D material = null){
		if (powerType == 0) {	//default

		} else if (powerType == 1) { //jump

			// powerUp and powerDown must be called in pairs with the same power so that multiply
			// and divide cancel; a power of 0 would make the divide infinite.
			jumpPwr *= power;
			jumpSpeed *= power;
			jumpPowerUp = true;
		} else if (powerType == 2) { //speed
			
			moveForce *= power;	
			maxForceSpeed *= power;
		} else if (powerType ==3) {//size
			
		}
		playClip (PowerUpClip);
	}
	
	public void powerDown(int powerType, int power = 1, PhysicsMaterial2D material = null){
		if (powerType == 0) {	//default
			
		} else if (powerType == 1) { //jump

			jumpPwr /= power;	
			jumpSpeed /= power; 
			jumpPowerUp = false;
		} else if (powerType == 2) { //speed
			moveForce /= power;	
			maxForceSpeed /= power; 
		} else if (powerType ==3) {//size
			
		}
		playClip (powerDownClip);
	}
	void playClip(AudioClip clip){
		if (clip == null) {
			Debug.Log("AUDIO CLIP IS NULL, ERROR");
			return;
		}
		Debug.Log("PlayClip");
		AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position);
	}
}
