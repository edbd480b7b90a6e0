/*
 * Tracks which of four ground sensors on one body touch Ground-tagged colliders, using a static
 * flag list that every instance writes at its own vertexIdx. Trigger stay sets the slot to 1 and
 * exit sets it to 0. landClip plays only when a slot changes from 0 to 1. Other scripts read the
 * total through getGroundedVerCount.
 */
using System.Collections.Generic;
using UnityEngine;

public class GroundChecker : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and not reset between scenes except by Awake; each slot holds 0 or
    /// 1.
    /// </summary>
    public static List<int> groundedVers = new List<int>() { 0, 0, 0, 0 };
    public AudioClip landClip;

    /// <summary>
    /// At -1 the instance writes nothing, so each sensor needs a value from 0 to 3.
    /// </summary>
    public int vertexIdx = -1;

    // Use this for initialization
    void Awake()
    {
        // The flags are static, so a slot left at 1 by the previous scene is cleared here.
        recordGrounded(false);
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Ground"))
        {
            recordGrounded(true);
        }
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Ground"))
        {
            recordGrounded(false);
        }
    }

    private void recordGrounded(bool grounded)
    {
        // Returns early on an unset or out-of-range index so the list write below cannot throw.
        if (groundedVers.Count < 4 || vertexIdx < 0 || vertexIdx >= groundedVers.Count)
        {
            return;
        }

        if (grounded)
        {
            if (groundedVers[vertexIdx] == 0)
            {
                playClip(landClip);
            }
            groundedVers[vertexIdx] = 1;
        }
        else
        {
            groundedVers[vertexIdx] = 0;
        }
    }

    /// <summary>
    /// Sums the flags, e.g. {1,0,1,0} gives 2.
    /// </summary>
    public static int getGroundedVerCount()
    {
        int result = 0;

        for (int i = 0; i < groundedVers.Count; i++)
        {
            result += groundedVers[i];
        }

        return result;
    }

    private void playClip(AudioClip clip)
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
