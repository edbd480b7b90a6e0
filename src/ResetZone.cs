using UnityEngine;

public class ResetZone : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Player-tagged colliders send the player back via resetPosition, and others are ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.CompareTag("Player"))
        {
            GameManager.gm.resetPosition();
            Debug.Log("enterResetZone");
        }
    }
}
