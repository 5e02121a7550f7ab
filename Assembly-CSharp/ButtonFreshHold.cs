using UnityEngine;
using UnityEngine.UI;

public class ButtonFreshHold : MonoBehaviour
{
    public float AlphaThreshold = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        // Taps on pixels with alpha below the threshold miss the button, so a 0.1 threshold
        // ignores near-transparent edges. Needs an Image component with a readable texture.
        GetComponent<Image>().alphaHitTestMinimumThreshold = AlphaThreshold;
    }
}
