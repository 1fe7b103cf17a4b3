/*
 * Scales this transform uniformly by the ratio of the root canvas's rect size to its CanvasScaler
 * reference resolution, recomputing whenever the screen size changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUIFixScreen : MonoBehaviour
{
	[Header ("匹配宽还是高Auto=false时生效")]
	public bool Width1_Height0;
	public bool Auto=true;

	Vector2 size;
	// Use this for initialization
	void Start ()
	{
		doScale ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (size.x != Screen.width || size.y != Screen.height) {
			doScale ();
		}
	}

	void doScale()
	{
		size.x = Screen.width;
		size.y = Screen.height;

		Canvas root = transform.root.GetComponentInChildren<Canvas> ();
		if (root == null) {
			return;
		}
		RectTransform rt = root.GetComponent<RectTransform> ();
		CanvasScaler cs = root.GetComponent<CanvasScaler> ();
		if (cs != null && rt != null) {
			// Auto takes the larger ratio: a 2400x1080 canvas rect against 1280x720 gives
			// max(1.875, 1.5) = 1.875; otherwise Width1_Height0 picks the width ratio when true
			// and the height ratio when false.
			float scale = Mathf.Max (rt.rect.width / cs.referenceResolution.x, rt.rect.height / cs.referenceResolution.y);
			if (!Auto) {
				if (Width1_Height0) {
					scale = rt.rect.width / cs.referenceResolution.x;
				} else {
					scale = rt.rect.height / cs.referenceResolution.y;
				}
			}
			transform.localScale = Vector3.one * scale;
		}
	}
}
