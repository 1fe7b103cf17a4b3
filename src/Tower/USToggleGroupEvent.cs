/*
 * Sequencer event that, when fired, activates every object in onObjs and then deactivates every
 * object in offObjs. Null arrays and null entries are skipped.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{
	/// <summary>
	/// 对象开关
	/// </summary>
	[USequencerEvent("自定义/对象开关")]
	[USequencerFriendlyName("对象开关")]
	[USequencerEventHideDuration]
	public class USToggleGroupEvent : USEventBase
	{
		public GameObject[] onObjs;

		public GameObject[] offObjs;

		public override void FireEvent()
		{
			if (onObjs != null)
			{
				for (int i = 0; i < onObjs.Length; i++)
				{
					if (onObjs[i] != null)
					{
						onObjs[i].SetActive(true);
					}
				}
			}

			// Runs after the activations, so an object listed in both arrays ends up inactive.
			if (offObjs != null)
			{
				for (int i = 0; i < offObjs.Length; i++)
				{
					if (offObjs[i] != null)
					{
						offObjs[i].SetActive(false);
					}
				}
			}
		}

		public override void ProcessEvent(float runningTime)
		{
		}
	}
}
