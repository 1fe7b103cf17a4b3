/*
 * Firing adds colour-correction curves to a camera, smooths the first two keys of each colour
 * channel, and sets its three shaders. Each frame, its saturation is driven from a curve. Both
 * ending and stopping remove the effect through one helper.
 */
using JaltaVan;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
namespace Tower
{
	[USequencerFriendlyName("画面变灰")]
	[USequencerEvent("自定义/画面变灰")]
	[USequencerEventHideDuration]
	public class USGrayScreenEvent : USEventBase
	{
		[Header("目标相机")]
		public Camera targetCamera;
		[Header("变灰曲线 0全灰 1正常[0-1]")]
		public AnimationCurve grayCurve=new AnimationCurve(new Keyframe(0,0),new Keyframe(2,1));
		ColorCorrectionCurves ccc;
		public override void FireEvent ()
		{
			// Duration comes from the last key's time. With the default keys, that is 2 seconds.
			Duration = grayCurve [grayCurve.length - 1].time;
			if (targetCamera == null) {
				targetCamera = AffectedObject.GetComponent<Camera> ();
			}
			if (targetCamera != null) {
				ccc = targetCamera.gameObject.AddComponent<ColorCorrectionCurves> ();
				// Smooths the tangents at keys 0 and 1 of the red, green and blue channel curves
				// with weight 0.5.
				ccc.redChannel.SmoothTangents (0,0.5f);
				ccc.redChannel.SmoothTangents (1,0.5f);
				ccc.greenChannel.SmoothTangents (0,0.5f);
				ccc.greenChannel.SmoothTangents (1,0.5f);
				ccc.blueChannel.SmoothTangents (0,0.5f);
				ccc.blueChannel.SmoothTangents (1,0.5f);
				ccc.colorCorrectionCurvesShader=Shader.Find("Hidden/ColorCorrectionCurves");
				ccc.colorCorrectionSelectiveShader=Shader.Find("Hidden/ColorCorrectionSelective");
				ccc.simpleColorCorrectionCurvesShader=Shader.Find("Hidden/ColorCorrectionCurvesSimple");
			} else {
				Debug.LogError ("USGrayScreenEvent >> 相机为空");
			}
		}
		public override void ProcessEvent (float runningTime)
		{
			if (ccc != null) {
				// Saturation follows the curve in seconds since firing. With the default keys, it
				// starts at 0, which means no colour, and reaches 1 at 2 seconds.
				ccc.saturation=grayCurve.Evaluate(runningTime);
			}
		}
		
		public override void EndEvent ()
		{
			base.EndEvent ();
			RemoveColorCorrection ();
		}

		public override void StopEvent ()
		{
			base.StopEvent ();
			RemoveColorCorrection ();
		}

		/// <summary>
		/// Nulling the field after destroying it makes a second call, for example end followed by
		/// stop, do nothing.
		/// </summary>
		private void RemoveColorCorrection ()
		{
			if (ccc != null) {
				GameObject.DestroyImmediate (ccc);
				ccc = null;
			}
		}
	}
}
