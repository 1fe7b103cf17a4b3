using UnityEngine;
/// <summary>
/// 将 一堆 UI 可控制显隐
/// </summary>
public class ZUIViewSwitcher : MonoBehaviour
{

	public GameObject[] objs;

	/// <summary>
	/// 显示 序号 物体
	/// </summary>
	public void ShowOne(int index)
	{
		if (objs == null)
			return;
		// An index out of range is ignored and changes nothing, rather than hiding everything.
		if (index >= objs.Length || index < 0) {
			return;
		}
		for (int i = 0; i < objs.Length; i++) {
			objs [i].SetActive (i == index);
		}
	}

	/// <summary>
	/// 显示 指定 名称的 物体
	/// </summary>
	public void ShowOne(string name)
	{
		if (objs == null)
			return;
		for (int i = 0; i < objs.Length; i++) {
			// Every object whose name matches is shown, so duplicate names show more than one. If
			// no name matches, everything is hidden.
			objs [i].SetActive (objs [i].name == name);
		}
	}

	/// <summary>
	/// 什么都不显示
	/// </summary>
	public void ShowNothing()
	{
		if (objs == null)
			return;
		for (int i = 0; i < objs.Length; i++) {
			objs [i].SetActive (false);
		}
	}

	/// <summary>
	/// 显示 某几个指定 序号的物体
	/// </summary>
	public void ShowSome(params int[] idxs)
	{
		if (objs == null)
			return;
		for (int i = 0; i < objs.Length; i++) {
			bool show = false;
			foreach (int j in idxs) {
				if (j == i && j >= 0 && j < objs.Length) {
					show = true;
					break;
				}
			}
			objs [i].SetActive (show);
		}
	}

	void OnDestroy()
	{
		objs = null;
	}
}
