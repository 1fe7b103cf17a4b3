/*
 * Sequencer event that, when fired, starts background music through the map when bgmOn is set and
 * otherwise stops it through the audio manager.
 */
using UnityEngine;
using JaltaVan;

namespace Tower
{
	/// <summary>
	/// 战斗背景音开关
	/// </summary>
	[USequencerEvent("自定义/游戏背景音乐开关")]
	[USequencerFriendlyName("游戏背景音乐开关")]
	[USequencerEventHideDuration]
	public class USToggleGameBGMEvent : USEventBase
	{
		[Header("开关")]
		public bool bgmOn;

		public override void FireEvent()
		{
			if (bgmOn)
			{
				CMap.GetInstance().PlayBGM();
			}
			else
			{
				CAudioManager.GetInstance().StopBGM();
			}
		}

		public override void ProcessEvent(float runningTime)
		{
		}
	}
}
