/*
 * Grows a UI object one size step per frame from startSize up to maxSize times its original scale,
 * then fades its Image. Start must run first, since it records the base scale, the current step
 * and the Image colour that Update and ChangeSize rely on. The steps are counted in frames, not
 * seconds.
 */
using Vuforia;
using UnityEngine;
using UnityEngine.UI;

public class Scaling : MonoBehaviour
{   
    public GameObject Object;   
    public int minSize = 1;
    public int maxSize = 100;   
    public int startSize;
    public float speed = 3.5f;
    Color alphaColor;
    Vector3 targetScale;
    Vector3 baseScale;
    int currScale;   

    private void Start()
    {
        baseScale = Object.transform.localScale;     
        // startSize defaults to 0, so unless it is set the object starts at zero scale.
        Object.transform.localScale = baseScale * startSize;
        currScale = startSize;
        targetScale = baseScale * startSize;
        alphaColor = Object.GetComponent<Image>().color;
    }    
    void Update()
    {
        if (currScale >= maxSize)
        {
            ChangeSize(false);
        }

        else
        {
            // Lerp reads this component's own transform, and ChangeSize then writes targetScale
            // straight to Object, so Object ends each growing frame at exactly baseScale times
            // currScale.
            Object.transform.localScale = Vector3.Lerp(transform.localScale, targetScale, speed * Time.deltaTime);
            ChangeSize(true);
        }
   
    }

    public void ChangeSize(bool bigger)
    {
        if (bigger)
        {
            currScale++;
            // For example, with startSize 0 and minSize 1, the first step jumps to 1; with
            // startSize 1 and maxSize 100, currScale reaches 100 after 99 frames and Update
            // switches to fading.
            currScale = Mathf.Clamp(currScale, minSize, maxSize + 1);
            targetScale = baseScale * currScale;
            Object.transform.localScale = targetScale;
        }
        else
        {
            // The alpha keeps falling every frame, but the Image changes only while it is 0 or
            // above; from 1 it takes about 100 frames.
            alphaColor.a -= 0.01f;
            if (alphaColor.a >= 0)
            {
                Object.GetComponent<Image>().color = alphaColor;
                Debug.Log("Check the alpha: " + Object.GetComponent<Image>().color);
            }

        }

    }
}
