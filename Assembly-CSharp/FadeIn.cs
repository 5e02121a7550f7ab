/*
 * Fades a CanvasGroup from its current alpha to fully opaque over one second at start, using a
 * coroutine that sets alpha once per frame.
 */
using UnityEngine;
using System.Collections;
        
public class FadeIn : MonoBehaviour
{
    public CanvasGroup uiElement;
    protected virtual void Start()
    {
        StartCoroutine(FadeCanvasGroup(uiElement, uiElement.alpha, 1f));
    }
    public IEnumerator FadeCanvasGroup(CanvasGroup cg, float start, float end, float lerpTime = 1f)
    {
        float _timeStartedLerping = Time.time;
        float timeSinceStarted = Time.time - _timeStartedLerping;
        float percentageComplete = timeSinceStarted / lerpTime;

        while (true)
        {
            timeSinceStarted = Time.time - _timeStartedLerping;
            percentageComplete = timeSinceStarted / lerpTime;

            // Lerp clamps its factor to 0..1, and the break comes after the assignment, so alpha
            // ends exactly at end. For example, with start 0.2 and lerpTime 1, alpha is 0.6 at 0.5
            // s.
            float currentValue = Mathf.Lerp(start, end, percentageComplete);
                        
            cg.alpha = currentValue;

            if (percentageComplete >= 1) break;

            yield return new WaitForEndOfFrame();
        }
    }
}
