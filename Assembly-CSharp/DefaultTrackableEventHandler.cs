using UnityEngine;
using Vuforia;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shows the product content while the marker is detected, tracked or extended-tracked, and hides
/// it and restores default colours on any other status. It also turns single-finger drags into
/// model spin with coasting, or into turns of the UI wheel.
/// </summary>
public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    public GameObject model;

    // UI != 3D
    public GameObject UIWheel;
    public GameObject Wheel;
    /// <summary>
    /// Static, so every handler instance and the wheel logic share one flag. It is cleared once a
    /// wheel drag passes its limit and set again one second after the finger lifts.
    /// </summary>
    public static bool canRotate = true;
    public GameObject RefreshButton;

    // Flip buttons UP-DOWN
    public GameObject FlipButton_Up;
    public GameObject FlipButton_Down;

    // Layer objects
    public GameObject gameObjLayer_1;
    public GameObject gameObjLayer_2;
    public GameObject gameObjLayer_3;
    public GameObject gameObjLayer_4;
    public GameObject subLayer_1;

    // Custom Products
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

    // Flip animation
    public Animator Flip_Animtion;

    // Lights 90-2nd/lastLayer
    public Light m_Main_Lights; //2nd layer
    public GameObject m_Object_Lights; // 90-2nd

    // Image TV
    public GameObject image;

    // Video TV
    public VideoPlayer videoPlayer;

    /// <summary>
    /// Static lists are shared by every instance; the collision scripts fill them at Start, and
    /// OnDestroy empties them when the scene unloads, so a reload starts with its own objects.
    /// </summary>
    public static List<GameObject> iconList = new List<GameObject>(); // *** Lists for each product = easier to remembr
    public static List<GameObject> locationList = new List<GameObject>();
    public static List<GameObject> iconListRev = new List<GameObject>();
    public static List<GameObject> locationListRev = new List<GameObject>();

    // Move object forwards / backwards
    public static int indexIcon = 0;
    public static int indexLocation = 0;

    // border check to set ignore all touch effects. Fix to prevent UI buttons messing motion of product
    private bool ignoretouch = false;

    // Boolean's etc
    protected TrackableBehaviour mTrackableBehaviour;
    private bool active = false;
    private float drag = 1f;
    private float touchSpeed = 0f;
    /// <summary>
    /// Divisor for coasting spin. For example, deltaPosition.x 1.2 times touchSpeed 150 divided by
    /// 3000 gives about 0.06 degrees per frame.
    /// </summary>
    private int weightedObject = 3000; // Work around to keep Drag consistent between modles of differing sizes.
    private float newPositionX;
    private bool modelMoved = false;
    private Touch touch0;
    private Vector2 startPos;
    private Vector2 newWheelPos;
    private Renderer m_Renderer;

    #region UNITY_MONOBEHAVIOUR_METHODS

    protected virtual void Start()
    {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        // Cached at start. Wheel must be assigned in the inspector, or this throws before the
        // handler finishes starting.
        newWheelPos = Wheel.transform.position;
    }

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

    #endregion


    #region PUBLIC_METHODS

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        // Extended tracking counts as found, so content stays up when the marker leaves view but
        // its pose is still estimated.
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

    #endregion // PUBLIC_METHODS


    #region PRIVATE_METHODS

    //Start Tracking
    protected virtual void OnTrackingFound()
    {
        // Passing true includes inactive children, so components under objects just activated are
        // also re-enabled.
        var rendererComponents = GetComponentsInChildren<Renderer>(true);
        var colliderComponents = GetComponentsInChildren<Collider>(true);
        var canvasComponents = GetComponentsInChildren<Canvas>(true);

        model.SetActive(true);

        UIWheel.SetActive(true);
        Wheel.SetActive(true);

        // Contents of layers
        gameObjLayer_1.SetActive(true);
        gameObjLayer_2.SetActive(true);
        gameObjLayer_3.SetActive(true);
        gameObjLayer_4.SetActive(true);
        // Each found event resets the variant choice to A for every product and hides the sub
        // layer. Any choice made before tracking was lost is discarded.
        subLayer_1.SetActive(false);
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

        // Up Down Buttons
        FlipButton_Up.SetActive(true);
        FlipButton_Down.SetActive(false);

        //bool for 360 rotate check
        active = true;

        image.SetActive(true);
        // Requires a stream_Avatar component on the video player object. Without it, GetComponent
        // returns null and this line throws.
        videoPlayer.GetComponent<stream_Avatar>().replay();

        // Enable rendering:
        foreach (var component in rendererComponents)
            component.enabled = true;

        // Enable colliders:
        foreach (var component in colliderComponents)
            component.enabled = true;

        // Enable canvas':
        foreach (var component in canvasComponents)
            component.enabled = true;
    }

    //Stop tracking - In theory, this was to store the changes made in the AR experience
    // but Vuforia assest are destroyed on tracking lost, in the end I gave up trying and destroyed all post processors
    // ending in a default object every time.
    protected virtual void OnTrackingLost()
    {
        // Collected before the layer objects change state, so inactive children are included when
        // disabling below.
        var rendererComponents = GetComponentsInChildren<Renderer>(true);
        var colliderComponents = GetComponentsInChildren<Collider>(true);
        var canvasComponents = GetComponentsInChildren<Canvas>(true);

        // Disable rendering
        model.SetActive(false);

        UIWheel.SetActive(false);
        Wheel.SetActive(false);

        RefreshButton.SetActive(false);

        //Default device to 360rotate on tracking lost
        canRotate = true;

        // disable bool for 360 rotation
        active = false;

        // Up Down Buttons
        FlipButton_Up.SetActive(false);
        FlipButton_Down.SetActive(false);

        image.SetActive(false);
        videoPlayer.Stop();

        // We want Flip_90 as default on tracking lost for each model
        if (Flip_90.m_Fliped == true)
        {
            int contentHide = Animator.StringToHash("Flip_Down");
            Flip_Animtion.SetTrigger(contentHide); // Flip Up/Down animation only added
        }

        // Turn on normal lights
        if (m_Main_Lights != null)
            m_Main_Lights.intensity = 1f;

        if (m_Object_Lights != null)
            m_Object_Lights.SetActive(false);

        // Contents off layers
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

        // Only one colour branch runs per loss, in the order orange, green, yellow, mixed. If
        // several flags are set, the later ones stay set until a later loss.
        if (changeToOrange.orangeColourChanged == true)
        {
            int i = 0;
            foreach (var item in createObjectList.objectList) // Loop through obj list.
            {
                // objectList, colourList and textureList are read by the same index i. colourList
                // and textureList need at least as many entries as objectList.
                Color objectColour = createObjectList.colourList[i];
                Renderer[] renderers = item.GetComponentsInChildren<Renderer>();

                foreach (Renderer rend in renderers)
                {
                    // materialArrayList is read by a running index that advances once per child
                    // renderer, across all items. Its length must be at least the total renderer
                    // count under objectList.
                    rend.materials = createObjectList.materialArrayList[changeToOrange.indexOrange];
                    changeToOrange.indexOrange++;
                }

                m_Renderer = item.GetComponent<Renderer>();

                m_Renderer.material.SetTexture("_MainTex", createObjectList.textureList[i]);

                // This sets the colour on the shared material, so it changes every renderer that
                // uses that material, not just this item.
                item.GetComponent<Renderer>().sharedMaterial.color = objectColour;

                i++;
            }

            changeToOrange.orangeColourChanged = false;
            // Indexes return to zero so the next restore starts reading materialArrayList from its
            // first entry.
            changeToOrange.indexOrange = 0;
        }

        else if (changeToGreen.greenColourChanged == true)
        {
            int j = 0;
            foreach (var item in createObjectList.objectList) // Loop through obj list.
            {
                Color objectColour = createObjectList.colourList[j];
                Renderer[] renderers = item.GetComponentsInChildren<Renderer>();

                foreach (Renderer rend in renderers)
                {
                    rend.materials = createObjectList.materialArrayList[changeToGreen.indexGreen];
                    changeToGreen.indexGreen++;
                }

                m_Renderer = item.GetComponent<Renderer>();

                m_Renderer.material.SetTexture("_MainTex", createObjectList.textureList[j]);

                item.GetComponent<Renderer>().sharedMaterial.color = objectColour;

                j++;
            }

            changeToGreen.greenColourChanged = false;
            changeToGreen.indexGreen = 0;
        }

        else if (changeToYellow.yellowColourChanged == true)
        {
            foreach (var item in createObjectList.objectList) // Loop through obj list.
            {
                Renderer[] renderers = item.GetComponentsInChildren<Renderer>();

                foreach (Renderer rend in renderers)
                {
                    rend.materials = createObjectList.materialArrayList[changeToYellow.indexYellow];
                    changeToYellow.indexYellow++;
                }
            }

            changeToYellow.yellowColourChanged = false;
            changeToYellow.indexYellow = 0;
        }

        else if (ChangeToMixColourOrangeGreen.orangeAndGreenColourChanged == true)
        {
            foreach (var item in createObjectList.objectList) // Loop through obj list.
            {
                Renderer[] renderers = item.GetComponentsInChildren<Renderer>();

                foreach (Renderer rend in renderers)
                {
                    rend.materials = createObjectList.materialArrayList[ChangeToMixColourOrangeGreen.indexMixed];
                    ChangeToMixColourOrangeGreen.indexMixed++;
                }
            }

            ChangeToMixColourOrangeGreen.orangeAndGreenColourChanged = false;
            ChangeToMixColourOrangeGreen.indexMixed = 0;
        }

        //After model destroyed, disable all of the renderers here
        foreach (var component in rendererComponents)
            component.enabled = false;


        // Disable colliders:
        foreach (var component in colliderComponents)
            component.enabled = false;

        // Disable canvas':
        foreach (var component in canvasComponents)
            component.enabled = false;
    }
    #endregion

    private void Update()
    {
        // 360 object
        if (active && Input.touchCount == 1) // only rotate object when tracking
        {
            touch0 = Input.GetTouch(0);

            if (touch0.phase == TouchPhase.Began)
            {
                //UI size

                RectTransform rect = (RectTransform)Wheel.transform;
                float wheelImageX = rect.rect.width;
                float wheelImageY = rect.rect.height;

                RectTransform rect1 = (RectTransform)RefreshButton.transform;
                float buttonImageX = rect1.rect.width;
                float buttonImageY = rect1.rect.height;


                ignoretouch = false;
                // Check refresh button
                startPos = touch0.position; //***
                // Compares screen-space touch positions with the button's transform position and
                // rect size. This assumes a screen-space canvas, where world position equals
                // pixels. The 60 adds margin below the button.
                if (startPos.x < RefreshButton.transform.position.x + (buttonImageX)) // X axis
                {
                    if (startPos.y > RefreshButton.transform.position.y - (buttonImageY + 60f)) // Y axis
                    {
                        touchSpeed = 0f;
                        drag = 0f;
                        // Changing the copied Touch only affects this local copy. ignoretouch is
                        // what actually blocks rotation for the rest of this gesture.
                        touch0.phase = TouchPhase.Canceled;
                        ignoretouch = true; // My own input touch check, avoids objects being updated and rotated on refresh click
                    }
                }


                // Check wheel
                if (startPos.x < Wheel.transform.position.x - (wheelImageX * 3) || startPos.y > Wheel.transform.position.y + (wheelImageY * 3)) //-X to check border completities, if fail, dont move model(useful when accidently drop button when trying to rotate object)
                {
                    modelMoved = true;
                }

                else // If NOT ok, set false
                {
                    modelMoved = false;
                }
            }


            if (touch0.phase == TouchPhase.Moved & modelMoved == true & ignoretouch != true) //***
            {
                // Resetting
                touchSpeed = 0f;
                drag = 0f;

                // Calculate the touch speed.
                touchSpeed = touch0.deltaPosition.magnitude / touch0.deltaTime; //*** touch0.deltaTime = 0.01666667, touch0.deltaPosition.magnitude = near 1..1.5, touchSpeed = limited to 150

                if (Flip_90.m_Fliped != true)
                {
                    // Rotate the model.
                    model.transform.Rotate(0f, touch0.deltaPosition.x, 0f);
                }

                else
                {
                    // Rotate the model.
                    model.transform.Rotate(0f, touch0.deltaPosition.x, 0f);
                }


                // Limit to 150.
                if (touchSpeed >= 150f) //*** <=
                {
                    touchSpeed = 150f;
                }

                // Drag...for no reason
                drag = touchSpeed * touch0.deltaTime; // *** was just for spining effect * drag = touchSpeed * touch0.deltaTime;
            }

            // Otherwise, if a single tap over UI wheel and rotate 360
            else if (touch0.phase == TouchPhase.Moved & modelMoved == false & canRotate == true & ignoretouch != true)
            {
                // Only rotate until a certain amount: the finger has moved 22.5 from where it began
                if ((touch0.position - startPos).magnitude >= 22.5f)
                {
                    canRotate = false;
                }
                // Clamps each frame's wheel step to plus or minus 2.25 degrees. Assigning
                // deltaPosition only changes the local copy, not Unity's input.
                if (touch0.deltaPosition.y > 2.25f) //***
                {
                    Vector2 tempVector = touch0.deltaPosition;
                    tempVector.y = 2.25f;
                    touch0.deltaPosition = tempVector;
                }

                else if (touch0.deltaPosition.y < -2.25f)
                {
                    Vector2 tempVector = touch0.deltaPosition;
                    tempVector.y = -2.25f;
                    touch0.deltaPosition = tempVector;
                }


                // rotation.z is a quaternion component between -1 and 1, not an angle in degrees.
                // Either way the wheel turns with the finger, so a downward drag turns it back.
                if (touch0.deltaPosition.y > Wheel.transform.rotation.z)
                {
                    Wheel.transform.Rotate(0f, 0f, touch0.deltaPosition.y);
                }

                else
                {
                    Wheel.transform.Rotate(0f, 0f, touch0.deltaPosition.y);
                }
            }

            // Check if the players finger has left the screen.
            else if (touch0.phase == TouchPhase.Ended) //***
            {
                // Allow wheel rotation again after a delay.
                StartCoroutine(ExecuteAfterTime());
            }
        }

        // Slow down over time if the players finger is off the device.
        else if (touchSpeed > 0f & modelMoved == true)
        {
            // Rotate the model.
            newPositionX = touch0.deltaPosition.x * touchSpeed / weightedObject;
            model.transform.Rotate(0f, newPositionX, 0f);

            // Reduce the drag.
            touchSpeed -= drag;

            if (drag > 0f)
            {
                drag -= 0.01f;
            }

            else
            {
                modelMoved = false;
                touchSpeed = 0f;
                drag = 0f;
            }
        }
    }

    private IEnumerator ExecuteAfterTime() // *** Re-enables wheel rotation one second after the touch ends
    {
        yield return new WaitForSeconds(1);
        canRotate = true;
    }
}
