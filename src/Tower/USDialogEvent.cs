/*
 * During play, firing opens a Lua dialog window through the bridge, passing the dialog id, typing
 * speed, skip flag and post-display hold time. Stopping the event closes that window using the id
 * returned at open.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{

	[USequencerFriendlyName("剧情对话")]
	[USequencerEventHideDuration]
	[USequencerEvent("自定义/剧情对话")]
	public class USDialogEvent : USEventBase
	{
		/// <summary>
		/// Written by FireEvent and used by StopEvent to close the same window.
		/// </summary>
		double winId;

		[Header("对话id")]
		public int dialogId=1;

		[Header("lua脚本")]
		public string luaClass = "Serial3D/SerialWndDialog3D";

		[Header("UI窗口")]
		public string dialogUI = "wnd_dialog3d";

		[Header("出字速度")]
		public float typeSpeed=0.1f;

		[Header("是否点击可跳过")]
		public bool canJump=true;

		[Header("显示完后等待时间")]
		public float holdTime=2f;
		
		
		public override void FireEvent ()
		{
			if(Application.isPlaying){
				// Arguments are passed positionally to the Lua class, so their order must match
				// what that script reads.
				winId = LuaBrigde.GetInstance ().OpenWindow1 (luaClass,dialogUI, dialogId,typeSpeed,canJump,holdTime);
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
