/*
 * A sequencer event that halts another sequencer when fired. It logs a warning if none is
 * assigned.
 */
using UnityEngine;

namespace JaltaVan
{   
    [USequencerEvent("Sequence/Stop uSequence")]
    [USequencerFriendlyName("stop uSequence")]
    [USequencerEventHideDuration]
    public class USStopSequenceEvent : USEventBase
    {
        public USSequencer sequence;

        public USStopSequenceEvent()
        {

        }

        public override void FireEvent()
        {
            // The warning does not return; the separate check below is what guards the Stop call.
            if (!sequence)
            {
                Debug.LogWarning("No sequence for USstopSequenceEvent : " + name, this);
            }
            
            if (sequence)
            {
                sequence.Stop();
            }
        }
        
        public override void ProcessEvent(float deltaTime){}
    }
}
