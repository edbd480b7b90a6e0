/*
 * Remembers the last Rigidbody2D object inside its trigger. Push makes that object dynamic and
 * adds pushDir * pushPwr scaled by its mass, so every target gets the same acceleration.
 */
using UnityEngine;

public class PushUp : MonoBehaviour
{
    public bool pushing = false;
    public GameObject forceAbsorer;
    public float pushPwr = 300f;
    public Vector2 pushDir = new Vector2(0, 1);

    GameObject target;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Push()
    {
        Debug.Log("Push is called");
        if (target == null)
        {
            Debug.Log("PushTargetIsNull");
            return;
        }
        Rigidbody2D targetRb = target.GetComponent<Rigidbody2D>();
        targetRb.bodyType = RigidbodyType2D.Dynamic;
        float targetMass = targetRb.mass;
        // E.g. mass 2 with the defaults gives a force of (0, 600).
        targetRb.AddForce(pushDir * pushPwr * targetMass);
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.gameObject.GetComponent<Rigidbody2D>() != null)
        {
            target = collider.gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        // Clears only when the object leaving is the stored target.
        if (target == collider.gameObject)
        {
            target = null;
        }
    }
}
