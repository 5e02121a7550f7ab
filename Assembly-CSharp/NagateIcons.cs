using UnityEngine;

/// <summary>
/// Every frame, checks the icon's position against fixed thresholds and offsets it by 120 on x and
/// y.
/// </summary>
public class NagateIcons : MonoBehaviour
{ 
    public GameObject iconObject;

    private void Start()
    { }

    private void Update()
    {
        // Move object back towards its original position.
        if ((iconObject.transform.position.x) >= -63.49465f) //***
        {
            if ((iconObject.transform.position.y) >= (-25.99993f))
            {
                Vector3 tmp; // Vector3 for set x axis, is same as transform vector3
                tmp.x = iconObject.transform.position.x + 120; //*** Not sure of any other ways to find the diif bewteen the product origins with Vuforia...... ***Not sure of any other ways to set back to the inital origin with Vuforia...... troubleshooting
                tmp.y = iconObject.transform.position.y - 120; // Same as above
                tmp.z = 0f;

                iconObject.transform.position = tmp;
            }
        }
    }
}
