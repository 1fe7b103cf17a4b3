/*
 * During play, firing requests a named model from the resource singleton and allows 5 seconds of
 * Duration for it to load. When the load callback runs, the loaded object gets a layer component
 * and is parented under the affected object. Stopping marks the event ended, destroys the model
 * and returns the resource by name.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{
	[USequencerEvent("自定义/添加模型")]
	[USequencerFriendlyName("添加模型")]
	[USequencerEventHideDuration]
	public class USLoadModelEvent : USEventBase
	{
		[Header("资源名字")]
		public string modelName;

		protected bool ended;

		protected GameObject model;

		[Header("层级")]
		public string layer = "Serial";

		public override void FireEvent ()
		{
			ended = false;
			Duration = 5;
			if (Application.isPlaying) {
				Resource.Singleton.Request (modelName,onModelLoaded,isAlive);
			}
		}

		/// <summary>
		/// Passed with the request as a liveness check. It returns false once StopEvent has set
		/// ended.
		/// </summary>
		protected bool isAlive(IParam p){
			return !ended;
		}

		protected virtual void onModelLoaded(string res){
			// Once loaded, Duration drops from the 5 set at fire time to 0.
			Duration = 0;
			model = Resource.Singleton.GetLoadedObj (res) as GameObject;
			if (model != null) {
				model.AddComponent<ZUILayer> ().Layer = layer;
				model.transform.SetParent (AffectedObject.transform,false);
			}
		}



		public override void ProcessEvent (float runningTime)
		{
		}

		public override void EndEvent ()
		{
			base.EndEvent ();
		}

		public override void StopEvent ()
		{
			base.StopEvent ();
			ended = true;
			GameObject.DestroyImmediate (model);
			// Returning is skipped in the editor and for an empty name, matching the cases where
			// no request was made.
			if (Application.isPlaying && !string.IsNullOrEmpty(modelName)) {
				Resource.Singleton.ReturnObj (modelName);
			}
		}
	}
}
