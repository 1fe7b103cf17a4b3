/*
 * Firing plays a sound through the audio manager, as music when looping and as a one-shot effect
 * otherwise, and keeps the returned id. Looping sounds are stopped by id on end or stop.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{
	[USequencerFriendlyName("播放声音(循环需给时间)")]
	[USequencerEvent("自定义/播放声音")]
	public class USPlayMusicEvent : USEventBase
	{
		[Header("是否循环")]
		public bool loop;
		[Header("声音名字")]
		public string sndName;
		int sndId;
		
		public override void FireEvent ()
		{
			if (loop) {
				sndId=CAudioManager.GetInstance().PlayMusic(sndName);
			} else {
				sndId=CAudioManager.GetInstance().PlayEffect(sndName,sndEnded);
			}
		}
		
		public override void ProcessEvent (float runningTime)
		{

		}

		/// <summary>
		/// Called when a one-shot effect finishes. It sets Duration to 0.
		/// </summary>
		void sndEnded(){
			Duration = 0;
		}

		public override void EndEvent ()
		{
			base.EndEvent ();
			// Only looping music is stopped here; one-shot effects run to their end.
			if (loop) {
				CAudioManager.GetInstance ().Stop (sndId);
			}
		}

		public override void StopEvent ()
		{
			base.StopEvent (); 
			if (loop) {
				CAudioManager.GetInstance ().Stop (sndId);
			}
		}
	}
}
