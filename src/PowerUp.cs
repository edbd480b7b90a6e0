/*
 * Applies and reverts one bonus on the parent object, chosen by powerType. Types 0 to 2 pass a
 * type and an amount to the parent's CircleMove, and type 3 swaps the physics material on the
 * parent's Rigidbody2D. powerDown sends the same type and amount as powerUp, so the two calls pair
 * up.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour
{
    public int powerType;
    public int jumpPower = 2;
    public int movePower = 2;
    public PhysicsMaterial2D material;
    /// <summary>
    /// Holds the material that a type 3 powerUp replaced; it is null until powerUp has run, and
    /// powerDown writes it back.
    /// </summary>
    PhysicsMaterial2D storedMaterial;


    // Use this for initialization
    void Start()
    {
		
	}
	
	// Update is called once per frame
	void Update()
    {
		
	}

    public void powerUp()
    {
        if (powerType == 0)
        {
            // Type 0 always sends amount 1; jumpPower and movePower apply only to types 1 and 2.
            transform.parent.GetComponent<CircleMove>().powerUp(powerType, 1);
        }
        else if (powerType == 1)
        {
            transform.parent.GetComponent<CircleMove>().powerUp(powerType, jumpPower);
        }
        else if (powerType == 2)
        {
            transform.parent.GetComponent<CircleMove>().powerUp(powerType, movePower);
        }   
        else if (powerType == 3)
        {
            storedMaterial = transform.parent.GetComponent<Rigidbody2D>().sharedMaterial;
            transform.parent.GetComponent<Rigidbody2D>().sharedMaterial = material;
        }
        
    }

    public void powerDown()
    {
        if (powerType == 0)
        {
            transform.parent.GetComponent<CircleMove>().powerDown(powerType, 1);
        }
        else if (powerType == 1)
        {
            transform.parent.GetComponent<CircleMove>().powerDown(powerType, jumpPower);
        }        
        else if (powerType == 2)
        {
            transform.parent.GetComponent<CircleMove>().powerDown(powerType, movePower);
        }
        else if (powerType == 3)
        {
            transform.parent.GetComponent<Rigidbody2D>().sharedMaterial = storedMaterial;
        }


    }
}
