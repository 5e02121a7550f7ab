/*
 * Sweeps this object's rendered line up and down the camera view while cloud recognition is
 * enabled, and hides it otherwise. Each Update checks the cloud enabled flag and restarts the
 * sweep when that flag changes. It then advances a timer and places and scales the line on a plane
 * just beyond the camera's near clip plane, so that the line spans the whole view.
 */
using UnityEngine;
using Vuforia;

public class CloudRecoScanLine : MonoBehaviour
{
    private const float SCAN_DURATION = 4f;
    float mTime = 0;
    bool mMovingDown = true;
    bool cachedEnabledState = false;

    private Camera m_Camera = null;
    private Renderer m_Renderer = null;
    private CloudRecoBehaviour m_CloudRecoBehaviour = null;

    /// <summary>
    /// This is false when no CloudRecoBehaviour was found in the scene, so the line then stays
    /// hidden.
    /// </summary>
    private bool CloudEnabled => m_CloudRecoBehaviour && m_CloudRecoBehaviour.CloudRecoEnabled;

    void Start()
    {
        m_Camera = DigitalEyewearARController.Instance.PrimaryCamera ?? Camera.main;
        m_Renderer = GetComponent<Renderer>();

        m_CloudRecoBehaviour = FindObjectOfType<CloudRecoBehaviour>();
        cachedEnabledState = CloudEnabled;
    }

    void Update()
    {
        if (cachedEnabledState != CloudEnabled)
        {
            cachedEnabledState = CloudEnabled;
            mTime = 0;
            mMovingDown = true;
        }

        m_Renderer.enabled = CloudEnabled;

        if (CloudEnabled)
        {
            // h is sampled before the timer advances, so the first frame of each sweep draws at h
            // = 0.
            float h = mTime / SCAN_DURATION;
            mTime += Time.deltaTime;

            // Once SCAN_DURATION seconds have passed, h exceeds 1, the direction flips and the
            // sweep restarts from 0.
            if (h > 1)
            {
                mMovingDown = !mMovingDown;
                h = 0;
                mTime = 0;
            }

            float cameraAspectRatio = ((float)m_Camera.pixelWidth / (float)m_Camera.pixelHeight);
            float halfCamFOVRads = 0.5f * Mathf.Deg2Rad * m_Camera.fieldOfView;
            float scanlineDistanceFromCamera = 1.02f * m_Camera.nearClipPlane;

            // This is the visible frustum height at that distance: 2 · d · tan(fov / 2).
            float scanLineHeight = 2f * scanlineDistanceFromCamera * Mathf.Tan(halfCamFOVRads);
            float scanLineWidth = scanLineHeight * cameraAspectRatio;

            // As h goes from 0 to 1, Y runs from -height/2 to +height/2. For example, with height
            // 2 and h 0.25, Y is -0.5, which becomes 0.5 when moving down.
            float scanLineY = -0.5f * scanLineHeight + h * scanLineHeight;

            if (mMovingDown)
            {
                scanLineY *= -1;
            }

            transform.localPosition = new Vector3(0, scanLineY, scanlineDistanceFromCamera);

            // constant opening and closing scan line, as rectangle height is always 1:32
            float rectWidth = scanLineWidth * 1.02f;
            float rectHeight = rectWidth / 32;
            transform.localScale = new Vector3(rectWidth, rectHeight, 1);
        }
    }
}
