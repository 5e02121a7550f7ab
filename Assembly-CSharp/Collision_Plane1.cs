/*
 * Registers nine icons and sixteen slots in DefaultTrackableEventHandler's shared static lists and
 * sets the shared slot index to a start point from the Inspector. On each 2D collision it moves
 * the current icon onto the current slot, then advances both indices. The icon index wraps to 0
 * after m_Total_Icons. The slot index wraps to 0 after m_Num_Location rather than to the start
 * point, so m_Start_Point only affects the first pass. The lists and indices are static, so every
 * script that uses that class adds to and moves the same data.
 */
using UnityEngine;
using UnityEngine.UI;

public class Collision_Plane1 : MonoBehaviour
{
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
    /// Nine icons, appended to the shared icon list in field order.
    /// </summary>
    public GameObject icon_1;
    public GameObject icon_2;
    public GameObject icon_3;
    public GameObject icon_4;
    public GameObject icon_5;
    public GameObject icon_6;
    public GameObject icon_7;
    public GameObject icon_8;
    public GameObject icon_9;

    /// <summary>
    /// Highest icon index before wrapping; indexIcon reaches it, so it must be below the icon
    /// count, for example 8 for nine icons.
    /// </summary>
    public int m_Total_Icons;
    public int m_Start_Point;
    /// <summary>
    /// Highest slot index before wrapping, for example 15 for sixteen slots.
    /// </summary>
    public int m_Num_Location;

    // Start is called before the first frame update
    void Start()
    {
        // Appended after any existing entries: if the list starts empty, icon_1 sits at index 0
        // and icon_9 at index 8.
        DefaultTrackableEventHandler.iconList.Add(icon_1);
        DefaultTrackableEventHandler.iconList.Add(icon_2);
        DefaultTrackableEventHandler.iconList.Add(icon_3);
        DefaultTrackableEventHandler.iconList.Add(icon_4);
        DefaultTrackableEventHandler.iconList.Add(icon_5);
        DefaultTrackableEventHandler.iconList.Add(icon_6);
        DefaultTrackableEventHandler.iconList.Add(icon_7);
        DefaultTrackableEventHandler.iconList.Add(icon_8);
        DefaultTrackableEventHandler.iconList.Add(icon_9);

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

        // Only the slot index starts here; the icon index keeps whatever value it already had.
        DefaultTrackableEventHandler.indexLocation = m_Start_Point;

    }

    void OnCollisionEnter2D(Collision2D collision )
    {
        // Cleared on every collision and not restored by this script.
        DefaultTrackableEventHandler.canRotate = false;

        // Reads both lists at the current indices, so Start must have appended entries before the
        // first collision.
        DefaultTrackableEventHandler.iconList[DefaultTrackableEventHandler.indexIcon].transform.position = DefaultTrackableEventHandler.locationList[DefaultTrackableEventHandler.indexLocation].transform.position;
        DefaultTrackableEventHandler.iconList[DefaultTrackableEventHandler.indexIcon].transform.localRotation =  DefaultTrackableEventHandler.locationList[DefaultTrackableEventHandler.indexLocation].transform.localRotation;

        // With m_Total_Icons 8, indexIcon cycles 0 to 8 and then back to 0.
        if(DefaultTrackableEventHandler.indexIcon < m_Total_Icons) {
            DefaultTrackableEventHandler.indexIcon =  DefaultTrackableEventHandler.indexIcon+1;
        } else {
            DefaultTrackableEventHandler.indexIcon =  0;
        }

         // The slot index advances one step per collision, in step with the icon index, but wraps
         // at its own limit.
         if(DefaultTrackableEventHandler.indexLocation < m_Num_Location) {
            DefaultTrackableEventHandler.indexLocation =  DefaultTrackableEventHandler.indexLocation + 1;
        } else {
            // With start 3 and m_Num_Location 15, the first pass covers slots 3 to 15 and every
            // later pass covers 0 to 15.
            DefaultTrackableEventHandler.indexLocation =  0;
        }

    }
}
