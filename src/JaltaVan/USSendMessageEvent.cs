/*
 * A sequencer event that, only while the application is playing, sends the configured message name
 * to a receiver GameObject when fired, and logs a warning naming the action, the object and the
 * event type when no receiver is set. It does nothing per frame.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

namespace JaltaVan
{
    [USequencerEventHideDuration]
    [USequencerEvent("Signal/Send Message")]
    [USequencerFriendlyName("Send Message")]
    public class USSendMessageEvent : USEventBase
    {
        public GameObject receiver;
        public string action = "OnSignal";

        public USSendMessageEvent()
        {

        }
        public override void FireEvent()
        {
            if (!Application.isPlaying)
                return;
            if (receiver)
            {
				receiver.SendMessage(action);
            }
            else
            {
                Debug.LogWarning(String.Format("No receiver of signal \"{0}\" on object {1} ({2})", action, name, GetType().Name), this);
            }
        }
        
        public override void ProcessEvent(float deltaTime){}
    }
}
