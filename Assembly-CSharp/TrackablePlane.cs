/*
 * Shows a vehicle model, its UI wheel, buttons, product options and a video while the Vuforia
 * target on this object is tracked, and hides and resets all of it when tracking stops. Vuforia
 * calls OnTrackableStateChanged, which routes to OnTrackingFound or OnTrackingLost, and those two
 * set the active flag. Update reads that flag, so touch handling only runs while the target is
 * found. A single touch either turns the model around its y axis, with momentum that decays over
 * later frames, or turns the wheel around z. OnTrackingLost also undoes any colour change by
 * reading static state from changeToOrange, changeToGreen, changeToYellow,
 * ChangeToMixColourOrangeGreen and createObjectList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vuforia;

public class TrackablePlane : MonoBehaviour,
                             ITrackableEventHandler {

    /// <summary>
    /// The object a one-finger drag outside the wheel zone turns around its local y axis; activated
    /// on found and deactivated on lost.
    /// </summary>
    public GameObject model;

    public GameObject UIWheel;

    /// <summary>
    /// Its RectTransform size and position define the touch zone that goes to the wheel instead of
    /// the model, and it is the object rotated around z by that touch; UIWheel is only switched on
    /// and off.
    /// </summary>
    public GameObject Wheel;

    public GameObject ButtonsToShow;

    /// <summary>
    /// Its rect, plus a 60-unit margin below, marks the touch area that is ignored and also stops
    /// any running momentum.
    /// </summary>
    public GameObject RefreshButton;

    public GameObject FlipButton_Up;

    public GameObject FlipButton_Down;

    /// <summary>
    /// On loss each layer is first checked by name, so the fixed child indices are only toggled
    /// when the layer is the expected object.
    /// </summary>
    public GameObject gameObjLayer_1;

    public GameObject gameObjLayer_2;

    public GameObject gameObjLayer_3;

    public GameObject gameObjLayer_4;

    /// <summary>
    /// Both found and lost leave the A variant of each product shown and B and C hidden, so every
    /// session starts on the A variants.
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
    /// On loss it receives the Flip_Down trigger, but only while Flip_90.m_Fliped is set.
    /// </summary>
    public Animator Flip_Animtion;

    /// <summary>
    /// Both light fields are null-checked before use, so either may be left unassigned.
    /// </summary>
    public Light m_Main_Lights;

    public GameObject m_Object_Lights;

    public GameObject image;

    public UnityEngine.Video.VideoPlayer videoPlayer;
    
    /// <summary>
    /// ignoretouch is set when a touch begins on the refresh area and blocks both rotation branches
    /// for the rest of that touch; active is true only between found and lost and gates all touch
    /// input.
    /// </summary>
    private bool ignoretouch            = false,
                 active; //  Trigger model App-y

    /// <summary>
    /// Static, so it is shared by every instance; cleared by a large wheel drag and set again one
    /// second after the touch ends or on tracking loss.
    /// </summary>
    public static bool canRotate        = true;

    /// <summary>
    /// touchSpeed and drag carry the momentum: a drag stores a speed of up to 150, and each later
    /// frame without a touch lowers the speed by drag and drag by 0.01.
    /// </summary>
    private float touchSpeed            = 0f,
                  newPositionX,
                  drag                  = 1f;

    /// <summary>
    /// Divisor that scales the last finger delta into the per-frame momentum rotation.
    /// </summary>
    private int weightedObject          = 3000;

    /// <summary>
    /// Chosen when a touch begins: true sends the drag to the model, false sends it to the wheel;
    /// momentum only runs while it is true.
    /// </summary>
    private bool modelMoved             = false;

    /// <summary>
    /// Kept in a field so the momentum frames after the finger lifts reuse the last recorded
    /// deltaPosition.
    /// </summary>
    private Touch touch0;

    private Vector2 startPos,
                    clampedDelta;

    /// <summary>
    /// Static lists and indices, shared by every instance and reachable from other classes without
    /// a reference. OnDestroy empties and rewinds them when the scene unloads.
    /// </summary>
    public static List<GameObject> iconList     = new List<GameObject>(),
                                   locationList = new List<GameObject>(),
                                   iconListRev  = new List<GameObject>(),
                                   locationListRev = new List<GameObject>();

    public static int indexIcon                 = 0,
                      indexLocation             = 0;

    private Renderer m_Renderer;
    
    protected TrackableBehaviour mTrackableBehaviour;
    
    /// <summary>
    /// Registers for Vuforia state callbacks; if no TrackableBehaviour is on this object, nothing
    /// is registered and no callback ever arrives.
    /// </summary>
    protected virtual void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
    }


    /// <summary>
    /// Unregisters so Vuforia stops calling into a destroyed component.
    /// </summary>
    protected virtual void OnDestroy()
    {
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.UnregisterTrackableEventHandler(this);
        }
        iconList.Clear();
        locationList.Clear();
        indexIcon = indexLocation = 0;
    }

    /// <summary>
    /// Any status other than DETECTED, TRACKED or EXTENDED_TRACKED hides everything; the TRACKED to
    /// NO_POSE case differs from the final else only in that it logs.
    /// </summary>
    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus,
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
        // Passing true includes components under inactive children, so parts activated by the
        // SetActive calls below are enabled as well.
        Renderer[]  rendererComponents      = GetComponentsInChildren<Renderer>(true); 

        Collider[]  colliderComponents      = GetComponentsInChildren<Collider>(true);

        Canvas[]    canvasComponents        = GetComponentsInChildren<Canvas>(true);

        model.SetActive(true);

        UIWheel.SetActive(true);

        Wheel.SetActive(true);

        ButtonsToShow.SetActive(true);

        gameObjLayer_1.SetActive(true);

        gameObjLayer_2.SetActive(true);

        gameObjLayer_3.SetActive(true);

        gameObjLayer_4.SetActive(true);

        product_1_A.SetActive(true);

        product_1_B.SetActive(false);

        product_1_C.SetActive(false);

        product_2_A.SetActive(true);

        product_2_B.SetActive(false);

        product_2_C.SetActive(false);

        product_3_A.SetActive(true);

        product_3_B.SetActive(false);

        product_3_C.SetActive(false);

        product_Canvas.SetActive(true);
        
        RefreshButton.SetActive(true);

        FlipButton_Up.SetActive(true);

        FlipButton_Down.SetActive(false);

        // Lets Update start handling touches.
        active = true;

        image.SetActive(true);

        // Calls replay on the stream_Avatar component on the video player's object, so the video
        // restarts each time the target is found.
        videoPlayer.GetComponent<stream_Avatar>().replay();

        // Enable everything
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = true;
        }

        foreach (Collider component in colliderComponents)
        {
            component.enabled = true;
        }

        foreach (Canvas component in canvasComponents)
        {
            component.enabled = true;
        }
    }

    /// <summary>
    /// Hides the scene, then resets rotation permission, flip state, lights, product variants,
    /// fixed model parts and any applied colour, and only at the end disables every child renderer,
    /// collider and canvas.
    /// </summary>
    protected virtual void OnTrackingLost()
    {
        Renderer[]  rendererComponents  = GetComponentsInChildren<Renderer>(true);

        Collider[]  colliderComponents  = GetComponentsInChildren<Collider>(true);
        
        Canvas[]    canvasComponents    = GetComponentsInChildren<Canvas>(true);

        // Disable all
        model.SetActive(false);

        UIWheel.SetActive(false);

        ButtonsToShow.SetActive(false);

        RefreshButton.SetActive(false);

        FlipButton_Up.SetActive(false);

        FlipButton_Down.SetActive(false);

        // Resets here in case the target was lost while a wheel drag had blocked the wheel.
        canRotate = true;

        active = false;

        // Plays the flip back down so the model is unflipped the next time it is shown.
        if (Flip_90.m_Fliped)
        {
            int trigg = Animator.StringToHash("Flip_Down");
            Flip_Animtion.SetTrigger(trigg);
        }

        if (m_Main_Lights != null)
        {
            // Sets the main light intensity back to 1 and turns the object lights off.
            m_Main_Lights.intensity = 1;
        }

        if (m_Object_Lights != null)
        {
            m_Object_Lights.SetActive(false);
        }

        // Same default as OnTrackingFound: only the A variant of each product shown.
        product_1_A.SetActive(true);

        product_1_B.SetActive(false);

        product_1_C.SetActive(false);

        product_2_A.SetActive(true);

        product_2_B.SetActive(false);

        product_2_C.SetActive(false);

        product_3_A.SetActive(true);

        product_3_B.SetActive(false);

        product_3_C.SetActive(false);

        image.SetActive(false);

        videoPlayer.Stop();
        
        // The child indices are fixed, so these lines rely on the children of each named layer
        // keeping their order.
        if (gameObjLayer_2 != null && gameObjLayer_2.name == "Interior_Seats")
        {
            gameObjLayer_2.transform.GetChild(27).gameObject.SetActive(false);
        }

        if (gameObjLayer_1 != null && gameObjLayer_1.name == "Body_Plane")
        {
            gameObjLayer_1.transform.GetChild(14).gameObject.SetActive(true);
            gameObjLayer_1.transform.GetChild(15).gameObject.SetActive(true);
        }

        if (gameObjLayer_4 != null && gameObjLayer_4.name == "Wheels_Plane")
        {
            gameObjLayer_4.transform.GetChild(2).gameObject.SetActive(true);
            gameObjLayer_4.transform.GetChild(3).gameObject.SetActive(true);
        }

        if (gameObjLayer_3 != null && gameObjLayer_3.name == "Engine")
        {
            gameObjLayer_3.transform.GetChild(1).gameObject.SetActive(true);
        }

        product_Canvas.SetActive(false);

        // Only the first raised colour flag in this chain is handled. The per-renderer counter runs
        // across all objects, so materialArrayList is read as one flat list: with two objects
        // holding 3 and 2 renderers, the first gets entries 0 to 2 and the second 3 and 4.
        if (changeToOrange.orangeColourChanged)
        { // orange colour changed 1/6

            int index = 0;
            foreach(GameObject obj in createObjectList.objectList)
            {
                Color objectColour                          = createObjectList.colourList[index];
                Renderer[] renderers                        = obj.GetComponentsInChildren<Renderer>();

                foreach (Renderer renderer in renderers)
                {
                    // Assigns the whole material array for this renderer, then advances the
                    // counter so the next renderer takes the next entry.
                    renderer.materials                      = createObjectList.materialArrayList[changeToOrange.indexOrange];
                    changeToOrange.indexOrange++;
                }

                m_Renderer                                  = obj.GetComponent<Renderer>();

                // textureList and colourList are indexed by object position in objectList, so all
                // three lists must stay the same length and in the same order.
                m_Renderer.material.SetTexture("_MainTex", createObjectList.textureList[index]);
                // Writes to the shared material, which changes every renderer that uses that
                // material, not just this object.
                obj.GetComponent<Renderer>().sharedMaterial.color = 
                                                                    objectColour;

                index++;
            }

            // Clearing the flag and counter lets the next colour change start from entry 0.
            changeToOrange.orangeColourChanged              = false;
            changeToOrange.indexOrange                      = 0;
        }
        else if (changeToGreen.greenColourChanged)
        { //green colour changed 2/6
            int index = 0;
            foreach (GameObject obj in createObjectList.objectList)
            {
                Color                                       objectColour = createObjectList.colourList[index];
                Renderer[]                                  renderers = obj.GetComponentsInChildren<Renderer>();

                foreach (Renderer renderer in renderers)
                {
                    renderer.materials                      = createObjectList.materialArrayList[changeToGreen.indexGreen];
                    changeToGreen.indexGreen++;
                }

                m_Renderer                                  = obj.GetComponent<Renderer>();
                m_Renderer.material.SetTexture("_MainTex", createObjectList.textureList[index]);
                obj.GetComponent<Renderer>().sharedMaterial.color = 
                                                                    objectColour;

                index++;
            }

            changeToGreen.greenColourChanged                = false;
            changeToGreen.indexGreen                        = 0;
        }
        else if (changeToYellow.yellowColourChanged)
        { // yellow colour changed 3/6
            // The yellow and mixed branches restore only the material arrays, with no texture or
            // colour step.
            foreach (GameObject obj in createObjectList.objectList)
            {
                Renderer[]                                  renderers = obj.GetComponentsInChildren<Renderer>();

                foreach (Renderer renderer in renderers)
                {
                    renderer.materials                      = createObjectList.materialArrayList[changeToYellow.indexYellow];
                    changeToYellow.indexYellow++;
                }
            }

            changeToYellow.yellowColourChanged              = false;
            changeToYellow.indexYellow                      = 0;
        }
        else if (ChangeToMixColourOrangeGreen.orangeAndGreenColourChanged)
        { // MixColoured 4/6
            foreach (GameObject obj in createObjectList.objectList)
            {
                Renderer[]                                  renderers = obj.GetComponentsInChildren<Renderer>();

                foreach (Renderer renderer in renderers)
                {
                    renderer.materials                      = createObjectList.materialArrayList[ChangeToMixColourOrangeGreen.indexMixed];
                    ChangeToMixColourOrangeGreen.indexMixed++;
                }
            }

            ChangeToMixColourOrangeGreen.orangeAndGreenColourChanged = false;
            ChangeToMixColourOrangeGreen.indexMixed = 0;
        }
        
            // Disable all
            foreach (Renderer component in rendererComponents)
        {
            // Runs last, so every renderer, including ones just given new materials, ends up
            // disabled until the target is found again.
            component.enabled = false;
        }

        foreach (Collider component in colliderComponents)
        {
            component.enabled = false;
        }

        foreach (Canvas component in canvasComponents)
        {
            component.enabled = false;
        }
    }

    private void Update()
    {
            // One touch while active drives the model or wheel; in any other frame, including no
            // touch, momentum may keep turning the model.
            if (active && Input.touchCount == 1) {

                touch0 = Input.GetTouch(0);

                // On touch start the zone decision is made once and kept for the whole gesture.
                if (touch0.phase == TouchPhase.Began) {

                    // get wheel/RefreshButton width and height
                    RectTransform   rt      = (RectTransform)Wheel.transform;

                    float           width   = rt.rect.width,
                                    height  = rt.rect.height;

                    RectTransform   rt_Ref  = (RectTransform)RefreshButton.transform;

                    float           width_Ref   = rt_Ref.rect.width,
                                    height_Ref  = rt_Ref.rect.height;

                    ignoretouch                 = false;
                    
                    // Touch position is in screen pixels and is compared directly with the
                    // transform positions of the wheel and refresh button.
                    startPos                    = touch0.position;

                    //Set the width and height of the RefreshButton as boundary to touch that gives you a reset
                    if (startPos.x < RefreshButton.transform.position.x + width_Ref)
                    {
                        if (startPos.y > RefreshButton.transform.position.y - (height_Ref+60))
                        {
                            touchSpeed      = 0;
                            drag            = 0;
                            // Setting the copy's phase to Ended skips both Moved branches and
                            // makes the check at the end of this frame start the one-second timer.
                            touch0.phase    = TouchPhase.Ended;
                            ignoretouch     = true;
                        }
                    }

                    // A touch further left than three wheel widths from the wheel, or higher than
                    // three wheel heights above it, goes to the model; anything else goes to the
                    // wheel.
                    if (startPos.x < (Wheel.transform.position.x - (width*3))
                        ||
                        startPos.y > (Wheel.transform.position.y + (height*3)))
                    {
                        modelMoved          = true;
                    }
                    else
                    {
                        modelMoved          = false;
                    }
                }

                // rotate flat, rotate entire 3D
                if (touch0.phase == TouchPhase.Moved
                    &&
                    modelMoved
                    &&
                    !ignoretouch) {

                    touchSpeed                  = 0;
                    drag                        = 0;
                    // Speed in pixels per second; for example, a 5 pixel move in 0.02 s gives 250.
                    touchSpeed                  = touch0.deltaPosition.magnitude / touch0.deltaTime;

                    //vertical and horizontal
                    if (!Flip_90.m_Fliped)
                    {
                        //horizontal
                        model.transform.Rotate(0, touch0.deltaPosition.x, 0);
                    }
                    else
                    {
                        //vertical
                        model.transform.Rotate(0, touch0.deltaPosition.x, 0);
                    }

                    //limits the speed of add in touchspeed
                    if (touchSpeed >= 150) {
                        touchSpeed              = 150;
                    }
                    // Sets the per-frame decay: with speed clamped to 150 and a 0.02 s frame, drag
                    // is 3.
                    drag                        = touchSpeed * touch0.deltaTime;
                } 
                // rotate sphere
                else if (touch0.phase == TouchPhase.Moved
                         &&
                         !modelMoved
                         &&
                         canRotate
                         &&
                         !ignoretouch) {
                    // Once the finger has moved 22.5 from where it began, the wheel stays locked
                    // until canRotate is set again.
                    if ((touch0.position - startPos).magnitude >= 22.5f) {
                        canRotate       = false;
                    }

                    // Clamps the vertical step to between -2.25 and 2.25, so the wheel turns at
                    // most 2.25 degrees per frame.
                    if (touch0.deltaPosition.y > 2.25f) {
                        clampedDelta        = touch0.deltaPosition;
                        clampedDelta.y      = 2.25f;
                        touch0.deltaPosition       = clampedDelta;
                    }
                    else
                    {
                        if (touch0.deltaPosition.y < -2.25f)
                        {
                            clampedDelta        = touch0.deltaPosition;
                            clampedDelta.y      = -2.25f;
                            touch0.deltaPosition       = clampedDelta;
                        }
                    }

                    //Rotating to the Right and Left, with the finger
                    if (touch0.deltaPosition.y > Wheel.transform.rotation.z) {

                        Wheel.transform.Rotate(0, 0, touch0.deltaPosition.y);
                    }
                    else
                    {
                        Wheel.transform.Rotate(0, 0, touch0.deltaPosition.y);
                    }
                }

                if (touch0.phase == TouchPhase.Ended) {
                    // Each ended touch starts its own timer, so quick repeated taps queue several
                    // coroutines that each set canRotate after one second.
                    StartCoroutine(ExecuteAfterTime());
                }
            }
            else if (touchSpeed > 0 && modelMoved)
            {
                // Momentum step: with the last delta x at 10, speed 150 and weightedObject 3000,
                // the model turns 0.5 degrees this frame.
                newPositionX                    = touch0.deltaPosition.x * touchSpeed / weightedObject;
                model.transform.Rotate(0, newPositionX, 0);

                // With speed 150 and drag 3, speed falls 3, 2.99, 2.98 and so on each frame; the
                // branch stops once speed reaches 0 or less, in about 50 frames.
                touchSpeed                      -= drag;

                if (drag > 0) {
                    
                        drag                   -= 0.01f;
                } else  {
                    // Once drag is used up, everything is zeroed, so momentum cannot resume until
                    // a new model drag.
                    modelMoved                  = false;
                    touchSpeed                  = 0;
                    drag                        = 0;
                }
            }
            
    }

    /// <summary>
    /// Waits one second after a touch ends before the wheel can be turned again.
    /// </summary>
    IEnumerator ExecuteAfterTime() 
    {
        yield return new WaitForSeconds(1);

        canRotate = true;
    }
}
