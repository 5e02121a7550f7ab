/*
 * Shows a model, a video and a fixed set of product variants while this object's Vuforia target is
 * tracked, and hides them when tracking stops. Vuforia's state callback routes to OnTrackingFound
 * or OnTrackingLost, which also switch the active flag that gates touch input in Update. Any
 * one-finger drag turns the model, and the last drag keeps it turning for a short time. The
 * rotation axis depends on Flip_90.m_Fliped. On loss, any colour flag set by the colour-change
 * classes is undone by restoring the colours stored in createObjectList.
 */
using UnityEngine;
using Vuforia;

public class TrackNanene : MonoBehaviour,
                           ITrackableEventHandler {

    public GameObject model;

    public GameObject image;

    public UnityEngine.Video.VideoPlayer videoPlayer;

    /// <summary>
    /// On found, B of the first product and C of the second and third are shown; on loss, all are
    /// set back to their A variants.
    /// </summary>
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
    /// True only between found and lost; Update ignores touches while it is false.
    /// </summary>
    private bool active; //  Trigger model App-y

    /// <summary>
    /// Momentum state: each drag stores a speed of up to 150 and a drag amount, and later frames
    /// without a touch spend them.
    /// </summary>
    private float touchSpeed            = 0f,
                 newPositionX,
                 drag                   = 1f;

    private int weightedObject          = 3000;
    
    private Touch touch0;

    private Vector2 startPos;

    protected TrackableBehaviour mTrackableBehaviour;
    
    protected virtual void Start()
    {
        mTrackableBehaviour             = GetComponent<TrackableBehaviour>();
        
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }


    protected virtual void OnDestroy()
    {
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.UnregisterTrackableEventHandler(this);
        }
    }

    /// <summary>
    /// Any status other than DETECTED, TRACKED or EXTENDED_TRACKED hides the model; the TRACKED to
    /// NO_POSE case differs only in that it logs.
    /// </summary>
    public void OnTrackableStateChanged(
        TrackableBehaviour.Status previousStatus,
        TrackableBehaviour.Status newStatus)
    {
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
            OnTrackingLost();
        }
    }

    protected virtual void OnTrackingFound()
    {
        // Including inactive children makes sure components under the parts activated below are
        // enabled too.
        Renderer[]  rendererComponents      = GetComponentsInChildren<Renderer>(true);

        Collider[]  colliderComponents      = GetComponentsInChildren<Collider>(true);

        Canvas[]    canvasComponents        = GetComponentsInChildren<Canvas>(true);

        model.SetActive(true);

        active                              = true;

        image.SetActive(true);

        // Restarts the video through the stream_Avatar component on the player's object on every
        // detection.
        videoPlayer.GetComponent<stream_Avatar>().replay();

        product_1_A.SetActive(false);

        product_1_B.SetActive(true);

        product_1_C.SetActive(false);

        product_2_A.SetActive(false);

        product_2_B.SetActive(false);

        product_2_C.SetActive(true);

        product_3_A.SetActive(false);

        product_3_B.SetActive(false);

        product_3_C.SetActive(true);

        product_Canvas.SetActive(true);

        // Enable
        foreach (Renderer component in rendererComponents)
        {
            component.enabled               = true;
        }

        foreach (Collider component in colliderComponents)
        {
            component.enabled               = true;
        }

        foreach (Canvas component in canvasComponents)
        {
            component.enabled               = true;
        }
    }

    /// <summary>
    /// Hides everything, resets product variants and colour, then disables every child renderer,
    /// collider and canvas.
    /// </summary>
    protected virtual void OnTrackingLost()
    {
        Renderer[]  rendererComponents      = GetComponentsInChildren<Renderer>(true);
        Collider[]  colliderComponents      = GetComponentsInChildren<Collider>(true);
        Canvas[]    canvasComponents        = GetComponentsInChildren<Canvas>(true);

        model.SetActive(false);

        active                              = false;
        
        image.SetActive(false);

        videoPlayer.Stop();

        product_1_A.SetActive(true);

        product_1_B.SetActive(false);

        product_1_C.SetActive(false);

        product_2_A.SetActive(true);

        product_2_B.SetActive(false);

        product_2_C.SetActive(false);

        product_3_A.SetActive(true);

        product_3_B.SetActive(false);

        product_3_C.SetActive(false);

        product_Canvas.SetActive(false);
        

        // Reset the color
        if (changeToOrange.orangeColourChanged)
        {
            // Restores only the shared material colour from colourList, matched by position in
            // objectList, then clears that flag; only the first raised flag is handled.
            int index                       = 0;
            foreach(GameObject obj in createObjectList.objectList)
            {
                Color objectColour          = createObjectList.colourList[index];
                obj.GetComponent<Renderer>()
                    .sharedMaterial.color   = objectColour;
                index++;
            }

            changeToOrange.orangeColourChanged = false;
        }
        else if (changeToGreen.greenColourChanged)
        {
            int                             index = 0;
            foreach (GameObject             obj in createObjectList.objectList)
            {
                Color                       objectColour = createObjectList.colourList[index];
                obj.GetComponent<Renderer>()
                    .sharedMaterial.color   = objectColour;
                index++;
            }

            changeToGreen.greenColourChanged = false;
        }
        else if (changeToYellow.yellowColourChanged)
        {
            int                             index = 0;
            foreach (GameObject             obj in createObjectList.objectList)
            {
                Color                       objectColour = createObjectList.colourList[index];
                obj.GetComponent<Renderer>()
                    .sharedMaterial.color   = objectColour;
                index++;
            }

            changeToYellow.yellowColourChanged               = false;
        }

        // Disable
        foreach (Renderer component in rendererComponents)
        {
            component.enabled               = false;
        }

        foreach (Collider component in colliderComponents)
        {
            component.enabled               = false;
        }

        foreach (Canvas component in canvasComponents)
        {
            component.enabled               = false;
        }
    }

    private void Update()
    {
        if (active && Input.touchCount == 1) {
            touch0                          = Input.GetTouch(0);
            
            // There is no start zone here: every moved single touch turns the model.
            if (touch0.phase == TouchPhase.Moved) {
                touchSpeed                  = 0;
                drag                        = 0;
                touchSpeed                  = touch0.deltaPosition.magnitude / touch0.deltaTime;
                
                //vertical and horizontal
                if (!Flip_90.m_Fliped) {
                    // When not flipped the model turns around z; when flipped, around y. The
                    // momentum branch below uses the same choice of axis.
                    model.transform.Rotate(0, 0, touch0.deltaPosition.x);
                } else {
                    model.transform.Rotate(0, touch0.deltaPosition.x, 0);
                }

                //limits the speed of add in touchspeed
                if (touchSpeed >= 150) {
                    touchSpeed              = 150;
                }
                // For example, a speed clamped to 150 over a 0.02 s frame gives a decay of 3 per
                // frame.
                drag                        = touchSpeed * touch0.deltaTime;
            }
        } else if (touchSpeed > 0) {
            // With the last delta x at 10 and speed 150, this gives 10 × 150 / 3000 = 0.5 degrees
            // this frame.
            newPositionX                    = touch0.deltaPosition.x * touchSpeed / weightedObject;

            if (!Flip_90.m_Fliped)
            {
                model.transform.Rotate(0, 0, newPositionX);
            }
            else
            {
                model.transform.Rotate(0, newPositionX, 0);
            }

            touchSpeed                      -= drag;

            if (drag > 0) {
                // Drag shrinks by 0.02 per frame, twice as fast as in TrackablePlane; when it runs
                // out, the speed is zeroed.
                drag                       -= 0.02f;
            } else  {
                touchSpeed                  = 0;
                drag                        = 0;
            }
        }
    }
}
