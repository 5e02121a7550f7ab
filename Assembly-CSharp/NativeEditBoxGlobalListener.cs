/*
 * Keeps the keyboard rectangle reported as a string by native code in a static field, so
 * KeyboardArea needs no instance.
 */
using UnityEngine;

public class NativeEditBoxGlobalListener : MonoBehaviour
{
    private static Rect keyboard = new Rect();

    private void FromNative_KeyboardChange(string stringRect)
    {
        // Null or empty input resets the area to zero.
        if(string.IsNullOrEmpty(stringRect))
        {
            NativeEditBoxGlobalListener.keyboard = new Rect(0, 0, 0, 0);
        }
        else
        {
            // Expects x|y|width|height; fewer parts throw, and float.Parse follows the device
            // culture.
            string[] arr = stringRect.Split('|');

            float x = float.Parse(arr[0]);
            float y = float.Parse(arr[1]);
            float width = float.Parse(arr[2]);
            float height = float.Parse(arr[3]);

            NativeEditBoxGlobalListener.keyboard = new Rect(x, y, width, height);
        }
    }

    public static Rect KeyboardArea
    {
        get
        {
            return NativeEditBoxGlobalListener.keyboard;
        }
    }
}
