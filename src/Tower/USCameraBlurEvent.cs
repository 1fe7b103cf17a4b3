/*
 * Firing adds an optimized blur effect to a camera. Each frame, its blur size, downsample and
 * iteration count are scaled by how far the event has progressed through Duration, rising or
 * falling depending on toBlur. Ending or stopping destroys the effect.
 */
using UnityEngine;
using JaltaVan;
using UnityStandardAssets.ImageEffects;

namespace Tower
{
	[USequencerFriendlyName("画面模糊")]
	[USequencerEvent("自定义/画面模糊")]
	public class USCameraBlurEvent : USEventBase
	{
		[Header("目标相机")]
		public Camera targetCamera;
		[Header("是否是变模糊")]
		public bool toBlur;
		/// <summary>
		/// Peak blur size. Downsample peaks at 2 and iterations at 3, and all three are scaled by
		/// the same rate.
		/// </summary>
		float blurSize=6;
		BlurOptimized bo;
		float nowBlurSize;
		float nowDownsample;
		float nowBlurIterations;
		float passedTime;
		
		public override void FireEvent ()
		{
			
			if (targetCamera == null) {
				targetCamera = AffectedObject.GetComponent<Camera> ();
			}
			if (targetCamera != null) {
				bo = targetCamera.gameObject.AddComponent<BlurOptimized> ();
				bo.blurShader=Shader.Find("Hidden/FastBlur");
			} else {
				Debug.LogError ("USCameraBlurEvent >> 相机为空");
			}
			passedTime = 0;
		}
		
		public override void ProcessEvent (float runningTime)
		{
			passedTime = runningTime;
			if (bo != null) {
				// rate goes from 0 to 1 when toBlur is set, otherwise from 1 to 0. For example,
				// halfway gives rate 0.5, blur size 3, downsample RoundToInt(1)=1 and iterations
				// RoundToInt(1.5)=2.
				float rate = toBlur?passedTime / Duration: 1f-passedTime / Duration;
				nowBlurSize = blurSize * rate;
				nowDownsample = 2 * rate;
				nowBlurIterations = 3 * rate;
				bo.blurSize = nowBlurSize;
				bo.downsample = Mathf.RoundToInt (nowDownsample);
				bo.blurIterations = Mathf.RoundToInt (nowBlurIterations);
			} 
		}
		
		public override void EndEvent ()
		{
			base.EndEvent ();
			GameObject.DestroyImmediate (bo);
		}

		public override void StopEvent ()
		{
			base.StopEvent ();
			if (bo != null) {
				GameObject.DestroyImmediate (bo);
				bo = null;
			}
		}
		
	}
}
