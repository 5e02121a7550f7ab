// Stand-in for Vuforia (camera tracking): image targets report status changes to their registered
// handlers, started callbacks run when Vuforia starts, and cloud recognition is a switch. No
// camera is read; the player says which target is tracked. Not Vuforia's code; written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Vuforia
{
    public interface ITrackableEventHandler
    {
        void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
    }

    public class TrackableBehaviour : MonoBehaviour
    {
        public enum Status { NO_POSE, DETECTED, TRACKED, EXTENDED_TRACKED, UNKNOWN, NOT_FOUND }

        readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

        public string TrackableName = "";
        public Status CurrentStatus { get; private set; } = Status.UNKNOWN;

        public void RegisterTrackableEventHandler(ITrackableEventHandler handler) => handlers.Add(handler);

        public bool UnregisterTrackableEventHandler(ITrackableEventHandler handler) => handlers.Remove(handler);

        /// <summary>Tracking's verdict for this target: every registered handler is told.</summary>
        public void SetStatus(Status status)
        {
            Status previous = CurrentStatus;
            CurrentStatus = status;
            foreach (ITrackableEventHandler h in handlers.ToList())
                Engine.Call(() => h.OnTrackableStateChanged(previous, status));
        }
    }

    public class ImageTargetBehaviour : TrackableBehaviour { }

    public class VuforiaARController
    {
        readonly List<Action> started = new List<Action>();

        public static VuforiaARController Instance { get; } = new VuforiaARController();

        public void RegisterVuforiaStartedCallback(Action callback) => started.Add(callback);

        /// <summary>Every target reports NOT_FOUND, then the started callbacks run once.</summary>
        internal void Start()
        {
            foreach (TrackableBehaviour t in Engine.SceneObjects.Select(g => g.GetComponent<TrackableBehaviour>()).Where(t => t != null))
                t.SetStatus(TrackableBehaviour.Status.NOT_FOUND);
            foreach (Action callback in started.ToList())
                Engine.Call(callback);
            started.Clear();
        }
    }

    /// <summary>The AR camera: Vuforia starts once the scene's first frame has run.</summary>
    public class VuforiaBehaviour : MonoBehaviour
    {
        void Update()
        {
            if (enabled) VuforiaARController.Instance.Start();
            enabled = false;
        }
    }

    public class VuforiaRenderer
    {
        public enum FpsHint { NONE }

        public static VuforiaRenderer Instance { get; } = new VuforiaRenderer();

        /// <summary>The rate of a phone's camera video: 30 frames a second.</summary>
        public int GetRecommendedFps(FpsHint hint) => 30;
    }

    public class DigitalEyewearARController
    {
        public static DigitalEyewearARController Instance { get; } = new DigitalEyewearARController();

        /// <summary>Set only on eyewear devices; on a phone it is null.</summary>
        public Camera PrimaryCamera;
    }

    public class CloudRecoBehaviour : MonoBehaviour
    {
        public bool CloudRecoEnabled { get; set; }
    }
}
