/*
 * A collectible cloud. Touching the Player plays secretClip, stores this sprite in
 * GameManager.gm.cloudSprite, clears updateCloud and destroys the object. Update also destroys any
 * instance whose sprite the manager already holds.
 */
using UnityEngine;

public class SecretCloud : MonoBehaviour
{

    public AudioClip secretClip;
    public GameObject cloud;
    public bool collected = false;

    // Use this for initialization
    void Start()
    {
		
	}
	
	// Update is called once per frame
	void Update()
    {
		// Compares sprite references, so only the same sprite asset matches.
		if(GameManager.gm.cloudSprite == GetComponent<SpriteRenderer>().sprite)
            {
            Destroy(gameObject);
        }
	}

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.CompareTag("Player"))
        {
            playClip(secretClip);
            GameManager.gm.cloudSprite = GetComponent<SpriteRenderer>().sprite;
            GameManager.gm.updateCloud = false;

            Destroy(gameObject);
        }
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
