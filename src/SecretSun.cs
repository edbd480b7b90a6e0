/*
 * A collectible sun. On Player contact it plays secretClip, records its sprite in
 * GameManager.gm.sunSprite, clears updateSun and destroys itself. Update also removes any instance
 * whose sprite the manager already holds.
 */
using UnityEngine;

public class SecretSun : MonoBehaviour
{

    public AudioClip secretClip;
    public GameObject sun;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.gm.sunSprite == GetComponent<SpriteRenderer>().sprite)
        {
            Destroy(gameObject);
        }
	}

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.CompareTag("Player"))
        {
            playClip(secretClip);
            GameManager.gm.sunSprite = GetComponent<SpriteRenderer>().sprite;
            GameManager.gm.updateSun = false;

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
