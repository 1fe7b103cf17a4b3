// Stands in for WellFired uSequencer's USSequencer (the sequence player) and USTimeScaleEvent
// (its stock time-scale event). The sequencer runs the USEventBase components below it by time:
// FireEvent at FireTime, ProcessEvent each update while the event runs, EndEvent once its
// Duration has passed, StopEvent on Stop for every event that has fired (last first: it undoes
// what the event did), PlaybackFinished at the end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class USSequencer : MonoBehaviour
{
    [SerializeField]
    float duration = 10f;
    [SerializeField]
    bool updateOnFixedUpdate;

    /// <summary>Called once when the running time reaches Duration.</summary>
    public Action<USSequencer> PlaybackFinished;

    float m_runningTime;
    bool m_playing;
    readonly List<USEventBase> m_events = new List<USEventBase>();
    readonly Dictionary<USEventBase, bool> m_ended = new Dictionary<USEventBase, bool>();

    public float Duration
    {
        get { return duration; }
        set { duration = value; }
    }

    public float RunningTime
    {
        get { return m_runningTime; }
    }

    public bool IsPlaying
    {
        get { return m_playing; }
    }

    /// <summary>When set, the sequence advances in FixedUpdate by Time.fixedDeltaTime instead of in Update.</summary>
    public bool UpdateOnFixedUpdate
    {
        get { return updateOnFixedUpdate; }
        set { updateOnFixedUpdate = value; }
    }

    public void Play()
    {
        if (m_playing)
            return;
        if (m_events.Count == 0 || m_runningTime <= 0f)
            CollectEvents();
        m_playing = true;
    }

    /// <summary>Holds the running time; Play goes on from there.</summary>
    public void Pause()
    {
        m_playing = false;
    }

    /// <summary>Stops the events that have fired, last first, and rewinds to the start.</summary>
    public void Stop()
    {
        m_playing = false;
        for (int i = m_events.Count - 1; i >= 0; i--)
        {
            USEventBase e = m_events[i];
            if (e != null && m_ended.ContainsKey(e))
                e.StopEvent();
        }
        m_ended.Clear();
        m_runningTime = 0f;
    }

    /// <summary>Moves the playhead to time, firing and ending the events passed on the way.</summary>
    public void SkipTimelineTo(float time)
    {
        if (m_events.Count == 0)
            CollectEvents();
        Advance(time);
    }

    public void UpdateSequencer(float deltaTime)
    {
        if (m_events.Count == 0)
            CollectEvents();
        Advance(m_runningTime + deltaTime);
    }

    void Update()
    {
        if (m_playing && !updateOnFixedUpdate)
            UpdateSequencer(Time.deltaTime);
    }

    void FixedUpdate()
    {
        if (m_playing && updateOnFixedUpdate)
            UpdateSequencer(Time.fixedDeltaTime);
    }

    void CollectEvents()
    {
        m_events.Clear();
        m_ended.Clear();
        // A stable sort keeps events with the same FireTime in hierarchy order.
        m_events.AddRange(System.Linq.Enumerable.OrderBy(GetComponentsInChildren<USEventBase>(true), e => e.FireTime));
        foreach (USEventBase e in m_events)
            e.Sequence = this;
    }

    void Advance(float time)
    {
        m_runningTime = time;
        foreach (USEventBase e in m_events.ToArray())
        {
            if (e == null)
                continue;
            if (!m_ended.ContainsKey(e))
            {
                if (time < e.FireTime)
                    continue;
                m_ended[e] = false;
                e.FireEvent();
            }
            if (m_ended[e])
                continue;
            float local = time - e.FireTime;
            if (e.Duration < 0f)
            {
                // An instant event only fires.
                m_ended[e] = true;
            }
            else if (local < e.Duration)
            {
                e.ProcessEvent(local);
            }
            else
            {
                e.ProcessEvent(e.Duration);
                m_ended[e] = true;
                e.EndEvent();
            }
        }
        if (m_playing && m_runningTime >= duration)
        {
            m_playing = false;
            if (PlaybackFinished != null)
                PlaybackFinished(this);
        }
    }
}

/// <summary>Sets Time.timeScale from a curve over the event's length and puts it back at the end.</summary>
public class USTimeScaleEvent : USEventBase
{
    public AnimationCurve scaleCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f));
    float m_previousTimeScale = 1f;

    public override void FireEvent()
    {
        m_previousTimeScale = Time.timeScale;
        if (scaleCurve.length > 0)
            Duration = scaleCurve[scaleCurve.length - 1].time;
    }

    public override void ProcessEvent(float runningTime)
    {
        Time.timeScale = Mathf.Max(0f, scaleCurve.Evaluate(runningTime));
    }

    public override void EndEvent()
    {
        Time.timeScale = m_previousTimeScale;
    }

    public override void StopEvent()
    {
        Time.timeScale = m_previousTimeScale;
    }
}
