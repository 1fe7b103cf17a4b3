/*
 * Fire and per-frame steps do nothing. Only when the event is stopped does it ask the map
 * singleton to play background music.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{
	[USequencerFriendlyName("剧编结束自动打开背景音乐")]
	[USequencerEvent("自定义/游戏背景音乐自动打开")]
	[USequencerEventHideDuration]
	public class USAutoOnGameBGMEvent : USEventBase
	{
		public override void FireEvent ()
		{
			
		}
		public override void ProcessEvent (float runningTime)
		{
			
		}

		public override void StopEvent ()
		{
			base.StopEvent ();
			CMap.GetInstance ().PlayBGM ();
		}
	}
}
