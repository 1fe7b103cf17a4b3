/*
 * Reveals a string in TargetTxt one character per Speed seconds of fixed-step time, started by
 * DoType; DisplayAll shows the whole string at once, ends typing and runs the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ZUIWordsTyper : MonoBehaviour
{
	public Text TargetTxt;
	public float Speed = 0.1f;

	/// <summary>
	/// 要显示的 文本字段
	/// </summary>
	string contentStr;
	/// <summary>
	/// 下一个要显示的文本字段的位置
	/// </summary>
	int curPos;
	/// <summary>
	/// 两次文本之前 累积的时间
	/// </summary>
	float flowedTime;
	/// <summary>
	/// 所有字段显示结束之后的通知
	/// </summary>
	Action callback;
	/// <summary>
	/// 当前是否显示中
	/// </summary>
	bool typing;
	void Start()
	{
        if (TargetTxt == null)
        {
            TargetTxt = GetComponent<Text>();
        }
	}

	public void DoType(string content, Action endCallback = null)
	{
		typing = true;
		flowedTime = 0;
		curPos = 0;
		callback = endCallback;
		contentStr = content;
		SetText (string.Empty);
	}

	/// <summary>
	/// 直接显示当前正在显示的 整条文本 并 结束 现在显示进程
	/// </summary>
	public void DisplayAll()
	{
		typing = false;
		SetText (contentStr);
		if (callback != null) {
			callback ();
		}
	}
    /// <summary>
    /// 设置显示的文本
    /// </summary>
	void SetText(string content)
	{
		TargetTxt.text = content;
	}

	void FixedUpdate()
	{
        if (typing)
        {
            flowedTime += Time.fixedDeltaTime;
			// Subtracting Speed keeps the leftover time; with Speed 0.1 and a 0.02 fixed step a
			// character appears about every five steps. For "abc" the fourth tick passes the
			// length, ends typing and runs the callback one interval after the last character
			// appeared.
			if (flowedTime >= Speed) {
				curPos++;
				flowedTime -= Speed;
				if (curPos <= contentStr.Length) {
					SetText (contentStr.Substring (0, curPos));
				} else {
					typing = false;
					if (callback != null) {
						callback ();
					}
				}
			}
		}
	}

	void OnDestroy()
	{
		TargetTxt = null;
		callback = null;
	}
}
