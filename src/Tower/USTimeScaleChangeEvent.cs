using UnityEngine;
using JaltaVan;

namespace Tower
{
	/// <summary>
	/// 时间速度
	/// </summary>
	[USequencerEvent("自定义/时间流逝速度")]
	[USequencerFriendlyName("时间流逝速度")]
	public class USTimeScaleChangeEvent : USTimeScaleEvent
	{
	}
}
