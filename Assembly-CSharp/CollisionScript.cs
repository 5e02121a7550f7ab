/*
 * Adds nine icons and sixteen slots to the static lists of DefaultTrackableEventHandler and starts
 * the shared slot index at an Inspector value. Each 2D collision copies the current slot's
 * position and local rotation onto the current icon, then moves both indices forward. The icon
 * index returns to 0 after m_Total_Icons, and the slot index returns to 0 after m_Num_Location.
 * The start point therefore only shapes the first cycle. Because the lists and indices are shared,
 * several instances, or other scripts that use that class, build and move one common sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionScript : MonoBehaviour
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
    /// Icons appended in this order, so their list positions follow the field numbers.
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
    /// Largest icon index used before wrapping; because indexIcon reaches it, it has to be less
    /// than the number of icons, for example 8.
    /// </summary>
    public int m_Total_Icons;
    public int m_Start_Point;
    /// <summary>
    /// Largest slot index used before wrapping, for example 15 when sixteen slots are listed.
    /// </summary>
    public int m_Num_Location;

    // Start is called before the first frame update
    void Start()
    {
        // Each Start adds its entries after any already present, so a second instance doubles the
        // list to eighteen icons.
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

        // The last instance whose Start runs sets the shared slot index; the icon index is
        // untouched.
        DefaultTrackableEventHandler.indexLocation = m_Start_Point;

    }

    void OnCollisionEnter2D(Collision2D collision )
    {
        // Set false on each collision; this script never sets it true again.
        DefaultTrackableEventHandler.canRotate = false;

        // Only position and localRotation change; the icon keeps its parent and scale.
        DefaultTrackableEventHandler.iconList[DefaultTrackableEventHandler.indexIcon].transform.position = DefaultTrackableEventHandler.locationList[DefaultTrackableEventHandler.indexLocation].transform.position;
        DefaultTrackableEventHandler.iconList[DefaultTrackableEventHandler.indexIcon].transform.localRotation =  DefaultTrackableEventHandler.locationList[DefaultTrackableEventHandler.indexLocation].transform.localRotation;

        // Example: with m_Total_Icons 8, indexIcon goes 7 to 8, then 8 to 0.
        if(DefaultTrackableEventHandler.indexIcon < m_Total_Icons) {
            DefaultTrackableEventHandler.indexIcon =  DefaultTrackableEventHandler.indexIcon+1;
        } else {
            DefaultTrackableEventHandler.indexIcon =  0;
        }

         if(DefaultTrackableEventHandler.indexLocation < m_Num_Location) {
            DefaultTrackableEventHandler.indexLocation =  DefaultTrackableEventHandler.indexLocation + 1;
        } else {
            // With m_Start_Point 5 and m_Num_Location 15, slots run 5 to 15 first, then 0 to 15 on
            // each later cycle.
            DefaultTrackableEventHandler.indexLocation =  0;
        }

    }
}
