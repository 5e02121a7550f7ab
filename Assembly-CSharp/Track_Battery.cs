/*
 * Shows and hides an AR product display as a Vuforia marker is found or lost, and spins the model
 * by swipe with momentum. Start registers this component with the TrackableBehaviour on the same
 * object, and Vuforia then calls OnTrackableStateChanged, which routes to OnTrackingFound or
 * OnTrackingLost. Found shows the model, image, canvas and a fixed set of option objects and calls
 * replay on the video player's stream_Avatar. Lost hides them, stops the video, fires Flip_Down if
 * Flip_90 reports a flip, and restores material colours from createObjectList. The active flag set
 * by these two paths gates swipe input in Update, and touchSpeed and drag carry momentum across
 * frames after the finger lifts.
 */
using UnityEngine;
using UnityEngine.Video;
using Vuforia;

/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class Track_Battery : MonoBehaviour,
                             ITrackableEventHandler
{
    public GameObject model;
    public GameObject image;
    public VideoPlayer videoPlayer;
    public Animator Flip_Animtion;
    public GameObject product_1_A;
    public GameObject product_1_B;
    public GameObject product_1_C;
    public GameObject product_2_A;
    public GameObject product_2_B;
    public GameObject product_2_C;
    public GameObject product_3_A;
    public GameObject product_3_B;
    public GameObject product_3_C;
    public GameObject product_Canvas;

    /// <summary>
    /// Set only by the found and lost paths, so a swipe rotates the model only while the marker is
    /// shown.
    /// </summary>
    bool active = false;
    /// <summary>
    /// Swipe speed in pixels per second, capped at 150; after release it shrinks by drag each
    /// frame.
    /// </summary>
    float touchSpeed;
    float newPositionX;
    /// <summary>
    /// Kept from the last moved frame, because its horizontal delta still sets the spin direction
    /// while coasting.
    /// </summary>
    Touch touch0;
    Vector2 startPos;
    /// <summary>
    /// Amount taken off touchSpeed on each coasting frame.
    /// </summary>
    float drag = 1;
    /// <summary>
    /// Divisor that turns speed times pixel delta into degrees per coasting frame.
    /// </summary>
    int weightedObject = 3000;


    #region PROTECTED_MEMBER_VARIABLES

    protected TrackableBehaviour mTrackableBehaviour;
    #endregion // PROTECTED_MEMBER_VARIABLES

    #region UNITY_MONOBEHAVIOUR_METHODS

    protected virtual void Start()
    {
        // Only a TrackableBehaviour on this same GameObject is used; without one no events arrive
        // and the display is never shown.
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour) {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }

    protected virtual void OnDestroy()
    {
        // Unregistering stops Vuforia from calling into this component after it is destroyed.
        if (mTrackableBehaviour) {
            mTrackableBehaviour.UnregisterTrackableEventHandler(this);
        }
    }
    #endregion // UNITY_MONOBEHAVIOUR_METHODS

    #region PUBLIC_METHODS

    /// <summary>
    /// Implementation of the ITrackableEventHandler interface.
    /// </summary>
	public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        // Every found state, extended tracking included, runs the found path again, which resets
        // the option objects and calls replay each time.
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
            OnTrackingFound();
        }
        else if (previousStatus == TrackableBehaviour.Status.TRACKED &&
                 newStatus == TrackableBehaviour.Status.NO_POSE)
        {
            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
            OnTrackingLost();
        }
        else
        {
            // For combo of previousStatus=UNKNOWN + newStatus=UNKNOWN|NOT_FOUND
            // Vuforia is starting, but tracking has not been lost or found yet
            // Call OnTrackingLost() to hide the augmentations
            OnTrackingLost();
        }
    }

    #endregion // PUBLIC_METHODS

    #region PRIVATE_METHODS


    protected virtual void OnTrackingFound()
    {
        // Passing true also collects components under inactive children, so the loops below reach
        // them too.
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        Canvas[] canvasComponents = GetComponentsInChildren<Canvas>(true);

        model.SetActive (true);
        active = true;
        image.SetActive (true);
        videoPlayer.GetComponent<stream_Avatar> ().replay ();
        // The same option layout is applied on every detection, whatever was chosen before.
        product_1_A.SetActive (false);
        product_1_B.SetActive (true);
        product_1_C.SetActive (false);
        product_2_A.SetActive (false);
        product_2_B.SetActive (false);
        product_2_C.SetActive (true);
        product_3_A.SetActive (false);
        product_3_B.SetActive (false);
        product_3_C.SetActive (true);
        product_Canvas.SetActive (true);

        // Enable rendering:
        foreach (Renderer component in rendererComponents)
            component.enabled = true;

        // Enable colliders:
        foreach (Collider component in colliderComponents)
            component.enabled = true;

        // Enable canvas':
        foreach (Canvas component in canvasComponents)
            component.enabled = true;
    }


    protected virtual void OnTrackingLost()
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
        Canvas[] canvasComponents = GetComponentsInChildren<Canvas>(true);

        model.SetActive(false);
        active = false;
        image.SetActive (false);
        videoPlayer.Stop ();

        // The trigger hash is recomputed on every loss; the trigger fires only while the model is
        // flipped.
        if (Flip_90.m_Fliped) {
            int flip_Down = Animator.StringToHash ("Flip_Down");
            Flip_Animtion.SetTrigger (flip_Down);
        }

        product_1_A.SetActive (true);
        product_1_B.SetActive (false);
        product_1_C.SetActive (false);
        product_2_A.SetActive (true);
        product_2_B.SetActive (false);
        product_2_C.SetActive (false);
        product_3_A.SetActive (true);
        product_3_B.SetActive (false);
        product_3_C.SetActive (false);
        product_Canvas.SetActive (false);

        // At most one branch runs, checked in the order orange, green, yellow. Each writes
        // colourList[i] back to the shared material of objectList[i], so colourList needs at least
        // as many entries as objectList, and every renderer using that material changes.
        if (changeToOrange.orangeColourChanged) {
            int count = 0;
            foreach (GameObject obj in createObjectList.objectList) {
                Color col = createObjectList.colourList [count];
                obj.GetComponent<Renderer> ().sharedMaterial.color = col;
                count += 1;
            }
            changeToOrange.orangeColourChanged = false;
        } else if (changeToGreen.greenColourChanged) {
            int count = 0;
            foreach (GameObject obj in createObjectList.objectList) {
                Color col = createObjectList.colourList [count];
                obj.GetComponent<Renderer> ().sharedMaterial.color = col;
                count += 1;
            }
            changeToGreen.greenColourChanged = false;
        } else if (changeToYellow.yellowColourChanged) {
            int count = 0;
            foreach (GameObject obj in createObjectList.objectList) {
                Color col = createObjectList.colourList [count];
                obj.GetComponent<Renderer> ().sharedMaterial.color = col;
                count += 1;
            }
            changeToYellow.yellowColourChanged = false;
        }

        // Disable rendering:
        foreach (Renderer component in rendererComponents)
            component.enabled = false;

        // Disable colliders:
        foreach (Collider component in colliderComponents)
            component.enabled = false;

        // Disable canvas':
        foreach (Canvas component in canvasComponents)
            component.enabled = false;
    }


    private void Update()
    {
        // The else branch runs when the display is hidden or when not exactly one finger is down,
        // so leftover speed still coasts.
        if (active && Input.touchCount == 1) {
            touch0 = Input.GetTouch (0);
            if (touch0.phase == TouchPhase.Moved) {
                touchSpeed = 0;
                drag = 0;
                // For example, 10 pixels in 0.02 s gives 500, which is then capped to 150.
                touchSpeed = touch0.deltaPosition.magnitude / touch0.deltaTime;
                if (!Flip_90.m_Fliped) {
                    // The horizontal pixel delta is used directly as degrees about Y, and this is
                    // skipped while flipped.
                    model.transform.Rotate (0, touch0.deltaPosition.x, 0);
                }
                if (touchSpeed >= 150f) {
                    touchSpeed = 150f;
                }
                // With speed 150 and a 0.02 s frame, drag is 3.
                drag = (touchSpeed) * touch0.deltaTime;
            }
        } else if (touchSpeed > 0) {
            // With a delta of 10 and speed 150, this gives 10 × 150 / 3000 = 0.5 degrees. The
            // speed then falls to 147, 144 and so on, while drag shrinks by 0.01 per frame.
            newPositionX = ((touch0.deltaPosition.x * touchSpeed) / weightedObject);
            model.transform.Rotate (0, newPositionX, 0);
            touchSpeed -= drag;
            // Once drag reaches zero, both values are cleared and coasting ends. It also ends
            // earlier if touchSpeed drops to zero or below.
            if (drag > 0) {
                drag -= 0.01f;
            } else {
                touchSpeed = 0;
                drag = 0;
            }
        }
    }
    #endregion // PRIVATE_METHODS
}
