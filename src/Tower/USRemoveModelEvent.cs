/*
 * During play, firing destroys every child of the affected object. It does nothing per frame.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{
	[USequencerFriendlyName("移除模型")]
	[USequencerEventHideDuration]
	[USequencerEvent("自定义/移除模型")]
	public class USRemoveModelEvent : USEventBase
	{
		public override void FireEvent ()
		{
			if (Application.isPlaying) {
				int childrenCount = AffectedObject.transform.childCount;
				// Counts down from the last child because immediate destruction shifts the
				// remaining child indices.
				for (int i = childrenCount - 1; i >= 0; i--) {
					Transform child=AffectedObject.transform.GetChild (i);
					GameObject.DestroyImmediate (child.gameObject);
				}
			}
		}

		public override void ProcessEvent (float runningTime)
		{
			
		}
		
	}
}
