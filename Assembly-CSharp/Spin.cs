using UnityEngine;
using Vuforia;

/// <summary>
/// Turns the object at a constant rate in degrees per second, independent of frame rate; the
/// default is 45 degrees per second about local z.
/// </summary>
public class Spin : MonoBehaviour
{
    [SerializeField] private Vector3 m_spinRate = new Vector3(0.0f, 0.0f, 45.0f);    

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 spin = transform.localEulerAngles;
        // Scaling by deltaTime makes the turn rate per second rather than per frame.
        spin += m_spinRate * Time.deltaTime;
        transform.localEulerAngles = spin;
    }
}
