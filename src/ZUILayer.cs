/*
 * Applies the named layer to this object and all descendants, inactive ones included, on Awake and
 * on each Layer set; an empty name changes nothing.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class ZUILayer : MonoBehaviour {
	[SetProperty("Layer")]
	[SerializeField] private string LayerName;

	void Awake() {
		updateLayer();
	}

	public string Layer {
		get {
			return LayerName;
		}
		set {
			LayerName = value;
			updateLayer();
		}
	}

	private void updateLayer() {
		if (!string.IsNullOrEmpty(LayerName)) {
			Transform[] children = gameObject.GetComponentsInChildren<Transform>(true);
			foreach(Transform child in children) {
				child.gameObject.layer = LayerMask.NameToLayer(LayerName);
			}
		}
	}
}
