/*
 * During play, firing opens a Lua-driven UI window through the bridge, passing fade-in, hold and
 * fade-out times. The returned window id is kept in a field. Stopping the event closes the window
 * by that id.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{

	[USequencerFriendlyName("黑屏")]
	[USequencerEvent("自定义/黑屏")]
	[USequencerEventHideDuration]
	public class USBlackScreenEvent : USEventBase
	{
		/// <summary>
		/// Written by FireEvent and read by StopEvent, which closes the window it names, so the two
		/// calls must come in that order.
		/// </summary>
		double winId;

		[Header("淡入时间")]
		public float fadeInTime=1;

		[Header("黑屏时间")]
		public float holdTime=1;

		[Header("淡出时间")]
		public float fadeOutTime=1;

		[Header("lua脚本")]
		public string luaClass = "Serial3D/SerialWndBlackScreen";

		[Header("UI窗口")]
		public string dialogUI = "wnd_heiping";
		
		public override void FireEvent ()
		{
			if(Application.isPlaying){
				winId = LuaBrigde.GetInstance ().OpenWindow1 (luaClass,dialogUI, fadeInTime, holdTime, fadeOutTime);
			}
		}
		public override void ProcessEvent (float runningTime)
		{
			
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
