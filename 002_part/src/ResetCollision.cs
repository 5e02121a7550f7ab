using UnityEngine;
using Vuforia;

/// <summary>
/// Pins colObject to the position recorded at start, undoing any movement every frame.
/// </summary>
public class ResetCollision : MonoBehaviour {
    public GameObject colObject;
    /// <summary>
    /// Static, so every instance shares one stored position, and the last Start to run wins; the
    /// Vector2 also drops z, which sets z to 0 on every frame.
    /// </summary>
    static Vector2 newPos;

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
