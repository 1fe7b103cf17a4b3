/*
 * Firing adds a depth-of-field effect to a camera with fixed sample count, shader, maximum blur
 * and aperture. Each frame, its focal length moves linearly from a start value to an end value
 * over Duration. Ending or stopping destroys the effect.
 */
using JaltaVan;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
namespace Tower
{
	[USequencerFriendlyName("相机焦距")]
	[USequencerEvent("自定义/相机焦距")]
	public class USCameraFocalEvent : USEventBase
	{
		[Header("目标相机")]
		public Camera targetCamera;
		[Header("起始焦距")]
		public float focalFrom;
		[Header("结束焦距")]
		public float focalTo=20;
		DepthOfField dof;
		float passedTime;

		public override void FireEvent ()
		{
			if (targetCamera == null) {
				targetCamera = AffectedObject.GetComponent<Camera> ();
			}
			if (targetCamera != null) {
				dof = targetCamera.gameObject.AddComponent<DepthOfField> ();
				// These quality settings are applied once when the effect is added; after that,
				// only the focal length changes.
				dof.blurSampleCount=DepthOfField.BlurSampleCount.Medium;
				dof.dofHdrShader=Shader.Find ("Hidden/Dof/DepthOfFieldHdr");
				 dof.maxBlurSize=2f;
				dof.aperture = 0.8f;
			} else {
				Debug.LogError ("USCameraFocalEvent >> 相机为空");
			}
			passedTime = 0;
		}
		
		public override void ProcessEvent (float runningTime)
		{
			passedTime = runningTime;
			if (dof != null) {
				float rate = passedTime / Duration;
				// Linear interpolation. For example, from 0 to 20 at a quarter of Duration gives
				// 5.
				dof.focalLength = (focalTo - focalFrom) * rate + focalFrom;
			}
		}
		
		public override void EndEvent ()
		{
			base.EndEvent ();
			GameObject.DestroyImmediate (dof);
		}

		public override void StopEvent ()
		{
			base.StopEvent ();
			if (dof != null) {
				GameObject.DestroyImmediate (dof);
				dof = null;
			}
		}
	}
}
