/*
 * Extends model loading. When useRoleModel is set, it asks for a copy of the current player's
 * appearance, with wing and mount options, instead of a named resource. The copy arrives through
 * onRoleLoaded. ProcessEvent then parents it under the affected object once its real object
 * exists, sets its layer and starts the default animation. Named models go through the base
 * loader, and the override starts the same animation on them. Stopping returns an acquired player
 * copy.
 */
using JaltaVan;
using UnityEngine;

namespace Tower
{
	[USequencerEventHideDuration]
	[USequencerEvent("自定义/添加动画模型")]
	[USequencerFriendlyName("添加动画模型")]
	public class USLoadAniModelEvent : USLoadModelEvent
	{
		[Header("使用主角外形")]
		public bool useRoleModel;

		[Header("初始动画")]
		public string defaultAnimation="DaiJi1";

		[Header("显示翅膀（主角）")]
		public bool showWing=true;

		[Header("显示坐骑（主角）")]
		public bool showMount;

		int roleId;
		CGo roleGo;

		public override void FireEvent ()
		{
			// Reimplements the base setup instead of calling it, resetting ended, roleId and
			// roleGo so a second firing starts from scratch.
			ended = false;
			roleId = 0;
			Duration = 5;
			roleGo = null;
			if (Application.isPlaying) {
				if(useRoleModel){
					roleId=CPlayerOutLineCopyer.GetPlayer (
					           CRole.GetInstance().GetEntityID(),
					           showWing, //翅膀
					           showMount, //坐骑
					           false,//逃跑
						onRoleLoaded);
				}else{
					Resource.Singleton.Request (modelName,onModelLoaded,isAlive);
				}
			}
		}

		void onRoleLoaded(CGo go){
			roleGo = go;
		}

		public override void ProcessEvent (float runningTime)
		{
			base.ProcessEvent (runningTime);
			// Nothing to attach until the callback has delivered a role.
			if (roleGo == null)
				return;
			var realobj = roleGo.GetRealObj ();
			if(realobj!=null){
				realobj.transform.SetParent (AffectedObject.transform,false);
				ZUILayer zuiLayer = realobj.GetComponent<ZUILayer> ();
				if (zuiLayer == null) {
					zuiLayer = realobj.AddComponent<ZUILayer> ();
				}
				zuiLayer.Layer = layer;
				Animator anim = realobj.GetComponent<Animator> ();
				if (anim != null) {
					anim.CrossFade (defaultAnimation, 0);
				}
				// Clearing roleGo makes the attachment happen once. If GetRealObj is still null,
				// it is tried again next frame.
				roleGo = null;
			}
		}

		protected override void onModelLoaded (string res)
		{
			base.onModelLoaded (res);
			if (model != null) {
				Animator anim = model.GetComponent<Animator> ();
				if (anim != null) {
					anim.CrossFade (defaultAnimation, 0);
				}
			}
		}

		public override void StopEvent ()
		{
			base.StopEvent ();
			// roleId stays 0 on the named-model path, so only an id from GetPlayer is returned.
			if (roleId > 0) {
				CPlayerOutLineCopyer.ReturnPlayer (roleId);
			}
		}
	}
}
