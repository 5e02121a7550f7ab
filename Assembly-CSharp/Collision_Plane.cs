/*
 * Fills TrackablePlane's shared static lists with six icons and sixteen slots, and sets the shared
 * slot index to a start point from the Inspector. On every 2D collision it snaps the current icon
 * onto the current slot, then steps both indices forwards, so each collision places the next icon
 * on the next slot. The icon index wraps to 0 and the slot index wraps back to the start point,
 * each at its own Inspector limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Collision_Plane : MonoBehaviour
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

    public GameObject icon_1;
    public GameObject icon_2;
    public GameObject icon_3;
    public GameObject icon_4;
    public GameObject icon_5;
    public GameObject icon_6;


    /// <summary>
    /// Highest icon index used before wrapping. indexIcon does reach this value, so it has to stay
    /// below the icon count, for example 5 for six icons.
    /// </summary>
    public int m_Total_Icons;
    /// <summary>
    /// First slot index, used both in Start and whenever the slot index wraps.
    /// </summary>
    public int m_Start_Point;
    /// <summary>
    /// Highest slot index used before wrapping, for example 15 for sixteen slots.
    /// </summary>
    public int m_Num_Location;

    // Start is called before the first frame update
    void Start()
    {
        TrackablePlane.iconList.Add(icon_1);
        TrackablePlane.iconList.Add(icon_2);
        TrackablePlane.iconList.Add(icon_3);
        TrackablePlane.iconList.Add(icon_4);
        TrackablePlane.iconList.Add(icon_5);
        TrackablePlane.iconList.Add(icon_6);

        TrackablePlane.locationList.Add(newLocation_1);
        TrackablePlane.locationList.Add(newLocation_2);
        TrackablePlane.locationList.Add(newLocation_3);
        TrackablePlane.locationList.Add(newLocation_4);
        TrackablePlane.locationList.Add(newLocation_5);
        TrackablePlane.locationList.Add(newLocation_6);
        TrackablePlane.locationList.Add(newLocation_7);
        TrackablePlane.locationList.Add(newLocation_8);
        TrackablePlane.locationList.Add(newLocation_9);
        TrackablePlane.locationList.Add(newLocation_10);
        TrackablePlane.locationList.Add(newLocation_11);
        TrackablePlane.locationList.Add(newLocation_12);
        TrackablePlane.locationList.Add(newLocation_13);
        TrackablePlane.locationList.Add(newLocation_14);
        TrackablePlane.locationList.Add(newLocation_15);
        TrackablePlane.locationList.Add(newLocation_16);

        // Overwrites the shared slot index, so the last instance whose Start runs decides where
        // placement begins; indexIcon is left unchanged.
        TrackablePlane.indexLocation = m_Start_Point;

    }

    void OnCollisionEnter2D(Collision2D collision )
    {
        // Cleared on every collision; nothing here restores it.
        TrackablePlane.canRotate = false;

        TrackablePlane.iconList[TrackablePlane.indexIcon].transform.position = TrackablePlane.locationList[TrackablePlane.indexLocation].transform.position;
        TrackablePlane.iconList[TrackablePlane.indexIcon].transform.localRotation =  TrackablePlane.locationList[TrackablePlane.indexLocation].transform.localRotation;

        // Counts up and wraps to 0: with m_Total_Icons 5, indexIcon runs 0, 1, …, 5 and then 0.
        if(TrackablePlane.indexIcon < m_Total_Icons) {
            TrackablePlane.indexIcon =  TrackablePlane.indexIcon+1;
        } else {
            TrackablePlane.indexIcon =  0;
        }

         // With m_Start_Point 4 and m_Num_Location 15, the slot index runs 4 to 15 and then
         // returns to 4, so slots below the start point are never used.
         if(TrackablePlane.indexLocation < m_Num_Location) {
            TrackablePlane.indexLocation =  TrackablePlane.indexLocation + 1;
        } else {
            TrackablePlane.indexLocation =  m_Start_Point;
        }

    }
}
