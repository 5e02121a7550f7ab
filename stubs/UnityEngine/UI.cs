// Stand-in for Unity's UI and events (UnityEngine.UI, UnityEngine.Events): the widgets keep the
// state the project's scripts set, and events call the methods a scene wired to them. Nothing is
// drawn. Not Unity's code; written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// Calls wired in a scene (target, public method, optional fixed argument), then listeners
    /// added in code. Instantiate copies only the wired calls, pointed at the copies.
    /// </summary>
    public abstract class UnityEventBase
    {
        List<(Object target, string method, object argument)> persistent = new List<(Object, string, object)>();

        /// <summary>Scene setup: wires a public method of target, with a fixed argument or none.</summary>
        public void AddPersistentListener(Object target, string methodName, object argument = null) =>
            persistent.Add((target, methodName, argument));

        protected void InvokePersistent()
        {
            foreach (var (target, method, argument) in persistent)
            {
                MethodInfo m = target.GetType().GetMethods().First(x => x.Name == method && x.GetParameters().Length == (argument == null ? 0 : 1));
                m.Invoke(target, argument == null ? null : new[] { argument });
            }
        }

        internal UnityEventBase Copy(Func<Object, Object> remap)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            copy.persistent = persistent.Select(p => (remap(p.target), p.method, p.argument)).ToList();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction call in calls.ToList()) call();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void Invoke(T0 arg0)
        {
            InvokePersistent();
            foreach (UnityAction<T0> call in calls.ToList()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float alphaHitTestMinimumThreshold;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class InputField : Selectable
    {
        public string text = "";
    }

    /// <summary>The caption shows the text of the chosen option.</summary>
    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public Sprite image;

            public OptionData(string text) { this.text = text; }
            public OptionData(string text, Sprite image) : this(text) { this.image = image; }
        }

        int m_Value;

        public List<OptionData> options = new List<OptionData>();
        public Text captionText;

        public int value
        {
            get => m_Value;
            set
            {
                m_Value = Mathf.Clamp(value, 0, Math.Max(options.Count - 1, 0));
                if (captionText != null && options.Count > 0) captionText.text = options[m_Value].text;
            }
        }
    }
}
