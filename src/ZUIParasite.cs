/*
 * Registers an object, this one by default, to follow a host GameObject. ZUIParasiteManager reads
 * these settings each frame to mirror the host's active state, or to return or destroy the object.
 * Assigning Parasitifer, or having one at Start, marks the object inited, and the manager waits
 * for that flag.
 */
using UnityEngine;

//适用于挂载特效等依附于宿主GameObject上
//而宿主GameObject又属于通用预约的情形
public class ZUIParasite : MonoBehaviour {
	[SetProperty("Parasitifer")]
	[SerializeField][Header("宿主")] private GameObject parasitifer;
	[Header("寄生虫")] public GameObject Parasite;

	[Header("宿主隐藏时销毁寄生虫")] public bool KillWhenDeActive;
	[Header("宿主隐藏时还原寄生虫")] public bool BackWhenDeActive = true;
	[Header("是否Active也依赖宿主")] public bool RelyActive = true;
	[Header("分离为根节点")] public bool DetachFromParent;

	private bool inited;
	private Transform RelyerTrans;

	public GameObject Parasitifer {
		get {
			return parasitifer;
		}
		set {
			parasitifer = value;
			inited = true;
      	}
	}
	
	protected virtual void Awake() {
		ZUIParasiteManager.Add(this);
	}

	protected virtual void Start () {
		if (Parasitifer != null) {
			inited = true;
		}
		if (Parasite == null) {
			Parasite = gameObject;
		}
		// Moves it to the scene root at a random spot, keeping the old parent so Back can reattach
		// it.
		if (DetachFromParent) {
			RelyerTrans = Parasite.transform.parent;
			Parasite.transform.SetParent(null, false);
			Parasite.transform.localScale = Vector3.one;
			Parasite.transform.position = new Vector3(Random.Range(-1000, 1000), Random.Range(-1000, 1000), Random.Range(-1000, 1000));
		}
	}

	public bool IsInited() { return inited; }

	public void Back() {
		if (DetachFromParent) {
			Parasite.transform.SetParent(RelyerTrans, false);
			Parasite.transform.position = Vector3.zero;
		}
	}

	private void OnDestroy() {
		ZUIParasiteManager.Kill(this);
	}
}
