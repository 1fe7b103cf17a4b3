/*
 * Firing adds a vignette and chromatic aberration effect to a camera and sets its three shaders.
 * Each frame, the effect's intensity is driven from a curve. Ending or stopping destroys the
 * effect.
 */
using JaltaVan;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
namespace Tower
{
	[USequencerFriendlyName("眨眼")]
	[USequencerEventHideDuration]
	[USequencerEvent("自定义/眨眼")]
	public class USBlingkEvent : USEventBase
	{
		[Header("目标相机")]
		public Camera targetCamera;
		[Header("眨眼效果[0-1]")]
		public AnimationCurve blinkCurve=new AnimationCurve(new Keyframe(0,1),new Keyframe(0.6f,0.5f),new Keyframe(2,1));
		VignetteAndChromaticAberration vca;
		public override void FireEvent ()
		{
			// Duration comes from the last key's time, so with the default keys the event lasts 2
			// seconds whatever length the timeline gives it.
			Duration = blinkCurve [blinkCurve.length - 1].time;
			if (targetCamera == null) {
				// Falls back to a Camera on the affected object when none is assigned.
				targetCamera = AffectedObject.GetComponent<Camera> ();
			}
			if (targetCamera != null) {
				vca=targetCamera.gameObject.AddComponent<VignetteAndChromaticAberration> ();
				vca.vignetteShader=Shader.Find("Hidden/Vignetting");
				vca.separableBlurShader=Shader.Find("Hidden/SeparableBlur");
				vca.chromAberrationShader=Shader.Find("Hidden/ChromaticAberration");
			} else {
				Debug.LogError ("USBlingkEvent >> 相机为空");
			}
		}
		public override void ProcessEvent (float runningTime)
		{
			if (vca != null) {
				// runningTime is used as the curve's time in seconds. For example, at 0.6 the
				// default curve gives an intensity of 0.5.
				vca.intensity=blinkCurve.Evaluate (runningTime);
			}
		}

		public override void EndEvent ()
		{
			base.EndEvent ();
			GameObject.DestroyImmediate (vca);
		}

		public override void StopEvent ()
		{
			base.StopEvent ();
			if (vca != null) {
				GameObject.DestroyImmediate (vca);
				vca = null;
			}
		}
	}
}
