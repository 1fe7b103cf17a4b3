/*
 * Shakes a transform, by default the affected object's, by moving it to random offsets within a
 * sphere around its starting local position at fixed intervals. Ending or stopping puts it back.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{
	[USequencerFriendlyName("抖动")]
	[USequencerEvent("自定义/抖动")]
	public class USShakeEvent : USEventBase
	{
		[Header("间隔时间")]
		public float spaceTime=0.016f;
		[Header("幅度")]
		public float shakeSize=1;
		public Transform target;

		Vector3 originalPos;
		float step;
		public override void FireEvent ()
		{
			if (target == null) {
				target=AffectedObject.transform;
			}
			originalPos = target.localPosition;
			step = 0;
		}

		public override void ProcessEvent (float runningTime)
		{
			// step sums the frame delta matching the sequencer's update mode, not runningTime.
			if (Sequence.UpdateOnFixedUpdate) {
				step += Time.fixedDeltaTime;
			} else {
				step += Time.deltaTime;
			}
			if (step >= spaceTime) {
				// Subtracting keeps the remainder. For example, with spacing 0.016 and a 0.02
				// frame, 0.004 carries into the next interval.
				step -= spaceTime;
				target.localPosition = originalPos+Random.insideUnitSphere * shakeSize;
			}
		}

		/// <summary>
		/// Restores the position captured at fire time.
		/// </summary>
		public override void StopEvent ()
		{
			base.StopEvent ();
			target.localPosition = originalPos;
		}

		public override void EndEvent ()
		{
			base.EndEvent ();
			target.localPosition = originalPos;
		}
		
	}
}
