/*
 * Holds an inspector-edited list of options, each with an enabled flag and an object, and reports
 * whether any option is switched on.
 */
using UnityEngine;

public class OptionsConfig : MonoBehaviour
{
    [System.Serializable]
    public class Option
    {
        [HideInInspector]
        public string name;
        public bool enabled = false;
        public GameObject m_Object = null;
    }

    public Option[] options;

    public bool AnyOptionsEnabled()
    {
        // The scan stops at the first enabled option, and an empty array gives false.
        foreach (Option option in options)
        {
            if (option.enabled)
            {
                return true;
            }
        }
        return false;
    }
}
