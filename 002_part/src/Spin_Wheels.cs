using Vuforia;
using UnityEngine; 

/// <summary>
/// Starts the wheel spin animation with a burn particle effect and turns the effect off after a
/// frame count.
/// </summary>
public class Spin_Wheels : MonoBehaviour
{
	
    private int contentSpin = Animator.StringToHash("Spin");
    private int contentIdle = Animator.StringToHash("Spin_Idle");
    public Animator m_Animator;
    public GameObject m_Particle_Burn;
    float m_Total = 900;
    int m_Count;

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
            // The limit is counted in frames: a 2 s clip gives 60, which matches its length only
            // at 30 frames per second.
            m_Total = m_Animator.GetCurrentAnimatorStateInfo(0).length * 30;
        }
        if (m_Particle_Burn.activeSelf && m_Count >= m_Total)
            m_Particle_Burn.SetActive (false);

        // m_Count advances once per frame while the effect is active.
        if (m_Particle_Burn.activeSelf)
            m_Count++;
    }

}
