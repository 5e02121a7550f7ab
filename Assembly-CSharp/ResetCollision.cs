using UnityEngine;
using Vuforia;

/// <summary>
/// Pins colObject to the position recorded at start, undoing any movement every frame.
/// </summary>
public class ResetCollision : MonoBehaviour {
    public GameObject colObject;
    /// <summary>
    /// Each instance keeps its own colObject's start position, depth included.
    /// </summary>
    Vector3 newPos;

    // Use this for initialization
    void Start()
    {
        newPos = colObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        colObject.transform.position = newPos;
    }
}
