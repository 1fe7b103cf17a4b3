/*
 * Tries to play an animation on the first Animator under the affected object, both when fired and
 * on every frame, until one is found. waitTime is the longest it waits.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{
	[USequencerFriendlyName("模型动画")]
	[USequencerEvent("自定义/模型动画")]
	[USequencerEventHideDuration]
	public class USModelActionEvent : USEventBase
	{
		[Header("要播放的动作")]
		public string aniName="PaoBu1";

		bool played;

		[Header("预留加载时间")]
		public float waitTime=5;
		
		public override void FireEvent ()
		{
			Duration = waitTime;
			played = false;
			_tryPlay ();
		}
		
		public override void ProcessEvent (float runningTime)
		{
			_tryPlay ();	
		}

		/// <summary>
		/// played makes the animation start once. Setting Duration to 0 on success ends the wait
		/// early, for example at 1 second rather than the default 5.
		/// </summary>
		void _tryPlay(){
			if(played)
				return;
			var anim=AffectedObject.GetComponentInChildren<Animator> ();
			if (anim != null) {
				Duration = 0;
				played = true;
				anim.CrossFade (aniName,0.1f);
			}
		}
		
	
		
	}
}
