// Stands in for WellFired uSequencer's event base (USEventBase) and its editor attributes
// (USequencerEvent, USequencerFriendlyName, USequencerEventHideDuration). The game's events
// derive from USEventBase; a USSequencer runs them by time.
using System;
using UnityEngine;

public abstract class USEventBase : MonoBehaviour
{
    [SerializeField]
    float firingTime;
    [SerializeField]
    float duration = -1f;
    [SerializeField]
    GameObject affectedObject;

    /// <summary>Seconds into the sequence at which FireEvent runs.</summary>
    public float FireTime
    {
        get { return firingTime; }
        set { firingTime = value; }
    }

    /// <summary>Length of the event; below zero means an instant event (fired, then ended at once).</summary>
    public float Duration
    {
        get { return duration; }
        set { duration = value; }
    }

    /// <summary>The object the event acts on; unless set, the object the event sits on.</summary>
    public GameObject AffectedObject
    {
        get { return affectedObject != null ? affectedObject : gameObject; }
        set { affectedObject = value; }
    }

    /// <summary>The sequence that runs this event.</summary>
    public USSequencer Sequence { get; set; }

    public abstract void FireEvent();

    /// <summary>Called each update while the event runs, with the time since it fired.</summary>
    public abstract void ProcessEvent(float runningTime);

    public virtual void EndEvent()
    {
    }

    public virtual void StopEvent()
    {
    }
}

[AttributeUsage(AttributeTargets.Class)]
public class USequencerEventAttribute : Attribute
{
    public string EventPath { get; private set; }

    public USequencerEventAttribute(string eventPath)
    {
        EventPath = eventPath;
    }
}

[AttributeUsage(AttributeTargets.Class)]
public class USequencerFriendlyNameAttribute : Attribute
{
    public string FriendlyName { get; private set; }

    public USequencerFriendlyNameAttribute(string friendlyName)
    {
        FriendlyName = friendlyName;
    }
}

[AttributeUsage(AttributeTargets.Class)]
public class USequencerEventHideDurationAttribute : Attribute
{
}
