/*
 * Runs one tutorial step, chosen by tutorialNum, using the child objects Target and Ground. Update
 * marks the step done once the follow camera's endPosition.x passes 2 units right of Ground and
 * the step's own condition holds: steps 1 and 2 need Target to have no children, and step 3 needs
 * Ground to be inactive. Trigger callbacks show words while the Player is inside. Step 5 also
 * widens the camera view through coroutines that turn AutoZoom off and back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialPuzzle : MonoBehaviour
{
    public bool tutorial = true;

    public Camera mainCam;
    public int tutorialNum = 1;
    public float showTextTime = 2.0f;
    public bool showText = true;
    public string words;
    public bool tutorialDone = false;
    public Text tutorialText;
    public float cameraView = 130.0f;
    private bool enlargedView = false;
    private float originalCamView = 60.0f;
	// Use this for initialization
	void Start ()
    {
	}

    // Update is called once per frame
    void Update() {
        if (tutorialDone == false)
        {

            if (tutorialNum == 1)
            {
                // Step 1 disables Ground exactly while Target is empty, until the check below
                // enables it for good and Update stops running.
                if (transform.Find("Target").childCount == 0) {
                    transform.Find("Ground").gameObject.SetActive(false);
                }
                else {
                    transform.Find("Ground").gameObject.SetActive(true);
                }
                if(Camera.main.GetComponent<myCameraFollow>().endPosition.x > transform.Find("Ground").position.x + 2.0f && transform.Find("Target").childCount == 0)
                {
                    transform.Find("Ground").gameObject.SetActive(true);
                    tutorialDone = true;
                }
            }
            else if (tutorialNum == 2)
            {
                if (Camera.main.GetComponent<myCameraFollow>().endPosition.x > transform.Find("Ground").position.x + 2.0f && transform.Find("Target").childCount == 0)
                {
                    transform.Find("Ground").gameObject.SetActive(true);
                    tutorialDone = true;
                }
            }
            else if (tutorialNum == 3)
            {
                // Step 3 completes only while Ground is inactive; completing it then hides Target
                // and shows Ground.
                if (Camera.main.GetComponent<myCameraFollow>().endPosition.x > transform.Find("Ground").position.x + 2.0f && transform.Find("Ground").gameObject.activeSelf == false)
                {
                    tutorialDone = true;
                }

                if (tutorialDone)
                {
                    transform.Find("Target").gameObject.SetActive(false);
                    transform.Find("Ground").gameObject.SetActive(true);
                }
            }
            else if (tutorialNum == 4)
            {
                //automatic move
            }
            else if (tutorialNum == 5)
            {
                //automatic move
            }

         }
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        // The first step 5 call starts disableWord, which sets showText to false before it yields,
        // so only one timer starts.
        if (collider.tag == "Player" && showText && tutorial)
        {
            tutorialText.text = words;
            if (tutorialNum == 5)
            {
                StartCoroutine(disableWord(showTextTime));
            }
        }
        // largeCameraView sets enlargedView before its first yield, so this starts once per entry.
        if (collider.tag == "Player" && tutorialNum == 5 && enlargedView == false)
        {
            StartCoroutine(largeCameraView(cameraView));
        }
        if (collider.tag == "Player" && tutorialNum == 5)
        {
            // Set on every stay frame, so AutoZoom turned on by a finishing zoom-out is switched
            // off again while the player remains inside.
            mainCam.GetComponent<AutoZoom>().autoZoom = false;
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player" && tutorial)
        {
            tutorialText.text = string.Empty;
        }
        if (collider.tag == "Player" && tutorialNum == 5)
        {
            // Clearing enlargedView stops a running largeCameraView loop, and a new entry stops
            // this loop the same way.
            StartCoroutine(smallCameraView());
        }
    }


    IEnumerator largeCameraView(float goalView)
    {
        enlargedView = true;
        // Stored so smallCameraView can return to it; e.g. 60 widens to 130 one degree per frame,
        // then narrows back to 60. AutoZoom stays off until that zoom-out ends, so re-entering
        // during it keeps the view stored first.
        if (mainCam.GetComponent<AutoZoom>().autoZoom)
        {
            originalCamView = mainCam.fieldOfView;
        }
        mainCam.GetComponent<AutoZoom>().autoZoom = false;
        // Widens the view by one degree per frame; WaitForSeconds(0) resumes on a later frame.
        while (mainCam.fieldOfView < goalView && enlargedView)
        {
            mainCam.fieldOfView += 1;
            yield return new WaitForSeconds(0);
        }
    }


    IEnumerator smallCameraView()
    {
        enlargedView = false;
        while (mainCam.fieldOfView > originalCamView && enlargedView == false)
        {
            mainCam.fieldOfView -= 1;
            yield return new WaitForSeconds(0);
        }
        // Runs even when re-entry cut the loop short.
        mainCam.GetComponent<AutoZoom>().autoZoom = true;

    }


    IEnumerator disableWord(float time)
    {
        float count = 0;
        showText = false;
        // E.g. 2 seconds at 0.02 seconds per frame takes about 100 steps.
        while (count < time)
        {
            count += Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
        }


        if (tutorial)
        {
            tutorialText.text = string.Empty;
        }
    }
}
