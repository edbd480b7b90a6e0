/*
 * Drives a body that tips over onto its vertices. Each frame it reads the shared GroundChecker
 * count and sets singleGounded or twoGrounded for one or two contacts, clearing all Rigidbody2D
 * constraints in either case. While grounded, Fire1 makes it jump; with two contacts, the
 * horizontal stick rolls it by pushing at an upper corner. Start scales the forces by mass.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

    public int groundedVertex = 0;
    public bool twoGrounded = false;
    public bool singleGounded = false;

    Rigidbody2D rb2D;
    

    public float rotatePwr = 50f;
    public float jumpPwr = 50f;
    float mass;
    // Use this for initialization
    void Start () {
        rb2D = GetComponent<Rigidbody2D>();
        mass = rb2D.mass;
        // Scaling by mass gives the same acceleration for any mass, e.g. mass 2 turns 50 into 100.
        rotatePwr *= mass;
        jumpPwr *= mass;
    }
	
	// Update is called once per frame
	void Update ()
    {
		if(GroundChecker.getGroundedVerCount() == 2)
        {
            twoGrounded = true;
            // Constraints are cleared here but never set, so after first contact the body stays
            // unconstrained.
            rb2D.constraints = RigidbodyConstraints2D.None;
        }
        else
        {
            twoGrounded = false;
        }

        if (GroundChecker.getGroundedVerCount() == 1)
        {
            singleGounded = true;
            rb2D.constraints = RigidbodyConstraints2D.None;
        }
        else
        {
            singleGounded = false;
        }


        if (Input.GetButtonDown("Fire1")) //not working for custom button
        {
            if (singleGounded || twoGrounded)
            {
                Debug.Log("Fire1");
                rb2D.AddForce(new Vector2(0f, jumpPwr));
            }
        }


        getRotateInputByStick();
	}

    void getRotateInput()
    {
        if (twoGrounded == false) //single button one way rotation
        {
            return;
        }

        if (Input.GetButtonDown("Fire1"))
        {
            Debug.Log("fire1");
            rb2D.AddForceAtPosition(new Vector2(rotatePwr, rotatePwr), new Vector2(transform.position.x -0.5f, transform.position.y + 0.5f) );
        }
        if (Input.GetButtonDown("Fire2"))
        {
            Debug.Log("fire2");
            rb2D.AddForceAtPosition(new Vector2(-rotatePwr, rotatePwr), new Vector2(transform.position.x+0.5f, transform.position.y + 0.5f));
        }
    }

    void getRotateInputByStick()
    {
        if (twoGrounded == false) //stick , one way rotation
        {
            return;
        }

        // Raw axis past 0.9 pushes up and right at a point 0.5 left of and 0.5 above the centre,
        // turning the body clockwise; below -0.9 mirrors this and turns it counter-clockwise. The
        // force is added on every frame the stick is held.
        if (Input.GetAxisRaw("Horizontal") > 0.9f)
        {
            Debug.Log("fire1");
            rb2D.AddForceAtPosition(new Vector2(rotatePwr, rotatePwr), new Vector2(transform.position.x - 0.5f, transform.position.y + 0.5f));
        }
        if (Input.GetAxisRaw("Horizontal") < -0.9f)
        {
            Debug.Log("fire2");
            rb2D.AddForceAtPosition(new Vector2(-rotatePwr, rotatePwr), new Vector2(transform.position.x + 0.5f, transform.position.y + 0.5f));
        }


    }


    void OnTriggerStay2D(Collider2D collider)
    {
        // Any Ground-tagged or Rigidbody2D collider sets the flag and any other collider clears
        // it; Update then rewrites it from the sensor count every frame.
        if (collider.gameObject.tag == "Ground" || collider.gameObject.GetComponent<Rigidbody2D>()!=null)
        {
            twoGrounded = true;
        }
        else
        {
            twoGrounded = false;
        }
        
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        twoGrounded = false;
    }


    void playClip(AudioClip clip)
    {
        if(clip == null)
        {
            Debug.Log("AUDIO CLIP IS NULL, ERROR");
            return;
        }

        Debug.Log("PlayClip");
        AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position); //temp
    }
}
