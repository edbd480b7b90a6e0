/*
 * Swaps the player between circle and square forms when Jump is pressed, as long as the game is
 * not won. Each switch moves the new form to the old form's position and carries over its
 * velocity, halved when changing to the square. It also points the camera at the new form and can
 * reset this object's rotation. Changing from circle to square is refused while the circle's
 * Absorb reports empty.
 */
using UnityEngine;

public class SwitchControl : MonoBehaviour {
    public GameObject circle;
    public PhysicsMaterial2D circleMaterial;
    public GameObject square;
    public PhysicsMaterial2D squareMaterial;

    public AudioClip switchClip;

    public bool resetRotationOnSwitch = true;


	// Use this for initialization
	void Start () {
        // Starts in circle form; switchState treats an inactive circle as meaning square form.
        square.active = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Jump") && GameManager.gm.wonGame==false)
        {
            switchState();
        }
	}


    void switchState()
    {
        if(circle.active == false)
        {
            switchToCircle();
            return;
        }
        else
        {
            if(circle.GetComponent<Absorb>().empty)
            {
                return;
            }
            switchToSquare();
        }
    }

    void switchToCircle()
    {
        playClip(switchClip);
        Vector3 v = square.GetComponent<Rigidbody2D>().velocity;
        Debug.Log(v);
        square.SetActive(false);
        if (resetRotationOnSwitch)
        {
            // Resets this component's own transform, not the circle or square objects directly.
            transform.rotation = Quaternion.identity;
        }
        circle.transform.position = square.transform.position;
        circle.SetActive(true);
        // The square's velocity carries over unchanged, and the circle's jumpCooling is reset to
        // false.
        circle.GetComponent<Rigidbody2D>().velocity = v;
        circle.GetComponent<CircleMove>().jumpCooling = false;

        Camera.main.GetComponent<myCameraFollow>().target = circle;

    }

    void switchToSquare()
    {
        playClip(switchClip);
        Vector3 v = circle.GetComponent<Rigidbody2D>().velocity;
        Debug.Log(v);
        circle.SetActive(false);
        if (resetRotationOnSwitch)
        {
            transform.rotation = Quaternion.identity;
        }        
        square.transform.position = circle.transform.position;
        square.SetActive(true);
        // E.g. a circle moving at (4, -6) becomes a square moving at (2, -3).
        square.GetComponent<Rigidbody2D>().velocity = v/2;

        Camera.main.GetComponent<myCameraFollow>().target = square;
    }


    void playClip(AudioClip clip)
    {
        if (clip == null)
        {
            Debug.Log("AUDIO CLIP IS NULL, ERROR");
            return;
        }

        Debug.Log("PlayClip");
        AudioSource.PlayClipAtPoint(clip, Camera.main.transform.position); //temp
    }
}
