/*
 * When fired, stops a target sequencer, moves its timeline to a set time and runs one zero-length
 * update. It logs a warning when no sequencer is assigned.
 */
using UnityEngine;

namespace JaltaVan
{   
	[USequencerEventHideDuration]
    [USequencerFriendlyName("Stop and Skip sequencer")]
    [USequencerEvent("Sequence/Stop And Skip")]
    public class USStopAndSkipToTimeSequenceEvent : USEventBase
    {
        [SerializeField] private USSequencer sequence;
        [SerializeField] private float timeToSkipTo;
        
        public USStopAndSkipToTimeSequenceEvent()
        {

        }

        public override void FireEvent()
        {
            if (!sequence)
            {
                Debug.LogWarning("No sequence for USstopSequenceEvent : " + name, this);
            }
            
            if (sequence)
            {
                // The stop comes first so the skip is applied to a halted sequencer.
                sequence.Stop();
				sequence.SkipTimelineTo(timeToSkipTo);
                // A zero delta applies the state at the skipped-to time without moving time
                // forward.
                sequence.UpdateSequencer(0f);
            }
        }
        
        public override void ProcessEvent(float deltaTime){}
    }
}
