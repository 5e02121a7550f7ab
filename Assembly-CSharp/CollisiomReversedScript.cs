/*
 * Registers six icons and sixteen slot objects in the shared static lists of
 * DefaultTrackableEventHandler when the scene starts. On every 2D collision it snaps the current
 * icon onto the current slot and steps both shared indices backwards, wrapping from 0 to the last
 * icon and the last slot. The indices are static, so every script that uses that class moves the
 * same counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisiomReversedScript : MonoBehaviour
{
    /// <summary>
    /// Slot objects whose world position and local rotation an icon copies. They are appended to
    /// the shared location list in this order.
    /// </summary>
    public GameObject newLocation_1;
    public GameObject newLocation_2;
    public GameObject newLocation_3;
    public GameObject newLocation_4;
    public GameObject newLocation_5;
    public GameObject newLocation_6;
    public GameObject newLocation_7;
    public GameObject newLocation_8;
    public GameObject newLocation_9;
    public GameObject newLocation_10;
    public GameObject newLocation_11;
    public GameObject newLocation_12;
    public GameObject newLocation_13;
    public GameObject newLocation_14;
    public GameObject newLocation_15;
    public GameObject newLocation_16;

    /// <summary>
    /// Icons appended to the shared icon list in this order, starting at whatever index the list
    /// has already reached.
    /// </summary>
    public GameObject icon_1;
    public GameObject icon_2;
    public GameObject icon_3;
    public GameObject icon_4;
    public GameObject icon_5;
    public GameObject icon_6;

    // Start is called before the first frame update
    void Start()
    {
        // Start appends rather than replaces, so each instance grows the shared lists; two
        // instances give twelve icon entries.
        DefaultTrackableEventHandler.iconList.Add(icon_1);
        DefaultTrackableEventHandler.iconList.Add(icon_2);
        DefaultTrackableEventHandler.iconList.Add(icon_3);
        DefaultTrackableEventHandler.iconList.Add(icon_4);
        DefaultTrackableEventHandler.iconList.Add(icon_5);
        DefaultTrackableEventHandler.iconList.Add(icon_6);

        DefaultTrackableEventHandler.locationList.Add(newLocation_1);
        DefaultTrackableEventHandler.locationList.Add(newLocation_2);
        DefaultTrackableEventHandler.locationList.Add(newLocation_3);
        DefaultTrackableEventHandler.locationList.Add(newLocation_4);
        DefaultTrackableEventHandler.locationList.Add(newLocation_5);
        DefaultTrackableEventHandler.locationList.Add(newLocation_6);
        DefaultTrackableEventHandler.locationList.Add(newLocation_7);
        DefaultTrackableEventHandler.locationList.Add(newLocation_8);
        DefaultTrackableEventHandler.locationList.Add(newLocation_9);
        DefaultTrackableEventHandler.locationList.Add(newLocation_10);
        DefaultTrackableEventHandler.locationList.Add(newLocation_11);
        DefaultTrackableEventHandler.locationList.Add(newLocation_12);
        DefaultTrackableEventHandler.locationList.Add(newLocation_13);
        DefaultTrackableEventHandler.locationList.Add(newLocation_14);
        DefaultTrackableEventHandler.locationList.Add(newLocation_15);
        DefaultTrackableEventHandler.locationList.Add(newLocation_16);
    }

    void OnCollisionEnter2D(Collision2D collision )
    {
        // Cleared before the icon moves, and this handler never sets it back to true.
        DefaultTrackableEventHandler.canRotate = false;

        // Only position and localRotation are copied; the icon's parent and scale stay as they
        // were.
        DefaultTrackableEventHandler.iconList[DefaultTrackableEventHandler.indexIcon].transform.position = DefaultTrackableEventHandler.locationList[DefaultTrackableEventHandler.indexLocation].transform.position;
        DefaultTrackableEventHandler.iconList[DefaultTrackableEventHandler.indexIcon].transform.localRotation =  DefaultTrackableEventHandler.locationList[DefaultTrackableEventHandler.indexLocation].transform.localRotation;

        // Counts down and wraps: indexIcon 2 becomes 1, and 0 becomes 5, the last index of a
        // six-entry list.
        if(DefaultTrackableEventHandler.indexIcon > 0) {
            DefaultTrackableEventHandler.indexIcon =  DefaultTrackableEventHandler.indexIcon - 1 ;
        } else {
            DefaultTrackableEventHandler.indexIcon =  6-1;
        }

         // The same backward wrap over sixteen slots: indexLocation 0 becomes 15 and 15 becomes
         // 14. The two indices step together but wrap independently.
         if(DefaultTrackableEventHandler.indexLocation > 0) {
            DefaultTrackableEventHandler.indexLocation =  DefaultTrackableEventHandler.indexLocation - 1 ;
        } else {
            DefaultTrackableEventHandler.indexLocation =  16-1;
        }

    }
}
