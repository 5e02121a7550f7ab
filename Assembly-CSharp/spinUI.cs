using UnityEngine;
using Vuforia;
/// <summary>
/// Turns UIObjct about its y axis by the vertical drag of a single finger; two or more touches are
/// ignored.
/// </summary>
public class spinUI : MonoBehaviour
{

    public GameObject UIObjct;
    Touch touch1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 1)
        {
            touch1 = Input.GetTouch(0);
            if (touch1.phase == TouchPhase.Moved)
            {
                // Vertical finger movement in pixels is used directly as degrees of turn.
                UIObjct.transform.Rotate(0, touch1.deltaPosition.y, 0);
            }
        }
    }
}
