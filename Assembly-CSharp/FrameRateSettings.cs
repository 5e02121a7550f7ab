/*
 * Waits until Vuforia has started, then sets the app's target frame rate to the renderer's
 * recommended value.
 */
using UnityEngine;
using Vuforia;

public class FrameRateSettings : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        VuforiaARController.Instance.RegisterVuforiaStartedCallback(OnVuforiaStarted);
    }

    void OnVuforiaStarted()
    {
        int fps = VuforiaRenderer.Instance.GetRecommendedFps(VuforiaRenderer.FpsHint.NONE);
        // The rate is only written and logged when it differs, so an already matching value is
        // left alone.
        if (Application.targetFrameRate != fps)
        {
            Debug.Log("Setting frame rate to " + fps + "fps");
            Application.targetFrameRate = fps;
        }
    }
}
