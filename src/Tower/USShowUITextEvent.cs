/*
 * Sequencer event that, when fired in play mode, opens a Lua-driven text window with lanId, the
 * event's Duration and typeSpeed, and closes that same window when the event stops.
 */
using UnityEngine;
using JaltaVan;

namespace Tower
{
	/// <summary>
	/// 显示UI文字（不可跳过）
	/// </summary>
	[USequencerEvent("自定义/显示文字（不可跳过）")]
	[USequencerFriendlyName("显示文字（不可跳过）")]
	public class USShowUITextEvent : USEventBase
	{
		[Header("文字语言包Id")]
		public int lanId;

		[Header("lua脚本")]
		public string luaClass = "Serial3D/SerialWndShowText";

		[Header("UI窗口")]
		public string dialogUI = "wnd_showtext";

		[Header("打字速度 -1直接显示")]
		public float typeSpeed = -1.0f;

		/// <summary>
		/// Window handle returned by OpenWindow1 and passed to CloseWindw.
		/// </summary>
		private double winId;

		public override void FireEvent()
		{
			if (Application.isPlaying)
			{
				winId = LuaBrigde.GetInstance().OpenWindow1(luaClass, dialogUI, lanId, Duration, typeSpeed);
			}
		}

		public override void ProcessEvent(float runningTime)
		{
		}

		public override void StopEvent()
		{
			base.StopEvent();

			if (Application.isPlaying)
			{
				LuaBrigde.GetInstance().CloseWindw(winId, false, false, 100);
			}
		}
	}
}
