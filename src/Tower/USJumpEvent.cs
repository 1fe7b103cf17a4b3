/*
 * During play, firing opens a Lua skip window. It sets the event's Duration from holdTime, or from
 * the whole sequence's length when holdTime is negative. The window is closed by id on both end
 * and stop.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{

	[USequencerFriendlyName("显示跳过")]
	[USequencerEventHideDuration]
	[USequencerEvent("自定义/显示跳过")]
	public class USJumpEvent : USEventBase
	{
		double winId;

		[Header("显示时间 -1直到剧编结束")]
		public float holdTime=-1;

		[Header("lua脚本")]
		public string luaClass = "Serial3D/SerialWndJump";

		[Header("UI窗口")]
		public string dialogUI = "wnd_tiaoguo";
		
		public override void FireEvent ()
		{
			// For example, holdTime -1 with a 30-second sequence gives Duration 30.
			Duration = holdTime;
			if (Duration < 0) {
				Duration = Sequence.Duration;
			}
			if(Application.isPlaying){
				winId = LuaBrigde.GetInstance ().OpenWindow1 (luaClass,dialogUI);
			}
		}
		public override void ProcessEvent (float runningTime)
		{
			
		}

		public override void EndEvent ()
		{
			base.EndEvent ();
			if(Application.isPlaying){
				LuaBrigde.GetInstance ().CloseWindw (winId,false,false,100);
			}
		}

		public override void StopEvent ()
		{
			base.StopEvent ();
			if(Application.isPlaying){
				LuaBrigde.GetInstance ().CloseWindw (winId,false,false,100);
			}
		}
	}
}
