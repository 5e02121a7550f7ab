using Vuforia;
using UnityEngine; 

/// <summary>
/// Starts the wheel spin animation with a burn particle effect and turns the effect off once the
/// spin state's length has passed.
/// </summary>
public class Spin_Wheels : MonoBehaviour
{
	
    private int contentSpin = Animator.StringToHash("Spin");
    private int contentIdle = Animator.StringToHash("Spin_Idle");
    public Animator m_Animator;
    public GameObject m_Particle_Burn;
    float m_Total = 30;
    float m_Count;

    public void SpinWheels ()
    {
        // Ignored while the particles are active, so a spin cannot be restarted mid-run.
        if (!m_Particle_Burn.activeSelf)
        {
            m_Particle_Burn.SetActive (true);  
            m_Animator.SetTrigger(contentSpin);         
            m_Count = 0;
           
        }
    }

    void Update ()
    {
        if(m_Animator.GetCurrentAnimatorStateInfo(0).IsTag("2"))
        {
            m_Animator.SetTrigger(contentIdle);
            // The limit is counted in seconds, so it matches the clip at any frame rate.
            m_Total = m_Animator.GetCurrentAnimatorStateInfo(0).length;
        }
        if (m_Particle_Burn.activeSelf && m_Count >= m_Total)
            m_Particle_Burn.SetActive (false);

        // m_Count advances by the frame's time while the effect is active.
        if (m_Particle_Burn.activeSelf)
            m_Count += Time.deltaTime;
    }

}
