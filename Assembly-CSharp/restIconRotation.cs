using UnityEngine;
using Vuforia;

/// <summary>
/// Cancels any rotation of the icon every frame by forcing identity world rotation.
/// </summary>
public class restIconRotation : MonoBehaviour
{
    public GameObject iconObject;

    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {
        iconObject.transform.rotation = Quaternion.identity;
    }
}
