/*
 * Hides every child of this object while a MovableBlock-tagged collider stays in its trigger, and
 * shows them again when one leaves.
 */
using UnityEngine;

public class triggerDestroy : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
		
	}
	
	// Update is called once per frame
	void Update()
    {
		
	}

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "MovableBlock")
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }


    void OnTriggerExit2D(Collider2D collider)
    {
        // Any MovableBlock that leaves re-enables the children, and the next stay by another block
        // hides them again.
        if (collider.tag == "MovableBlock")
        {
            for (int i = 0; i < transform.childCount; i++)
            {

                transform.GetChild(i).gameObject.SetActive(true);
            }
        }
    }
}
