/*
 * Button whose click runs the callback registered for its current integer state; SetState swaps
 * the target Image's sprite and also runs that state's callback at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZUIStateButton : ZUIButton
{
	public class ButtonState
	{
		public int id;
		public Sprite sprite;
		public Action callBack;
	}

	/// <summary>
	/// 按钮状态名称管理
	/// </summary>
	Dictionary<int, ButtonState> stateMap = new Dictionary<int, ButtonState>();

	/// <summary>
	/// Starts at 0, so before any SetState a click runs state 0's callback if one was added.
	/// </summary>
	public int CurrentState { get; private set; }

	protected override void Awake()
	{
		base.Awake();
		onClick.AddListener(onClicked);
	}

	void onClicked()
	{
		if (stateMap == null) return;
		if (!stateMap.ContainsKey(CurrentState)) return;
		if (stateMap[CurrentState].callBack != null)
			stateMap[CurrentState].callBack();
	}

	/// <summary>
	/// 添加状态事件绑定
	/// </summary>
	public void AddState(int stateId, Action callBack, Sprite sp = null)
	{
		if (stateMap == null) return;
		// A second AddState for an existing id is ignored; RemoveState must come first to replace
		// it.
		if (stateMap.ContainsKey(stateId)) return;
		ButtonState s = new ButtonState();
		s.callBack = callBack;
		s.sprite = sp;
		stateMap.Add(stateId, s);
	}

	/// <summary>
	/// 去除状态事件绑定
	/// </summary>
	public void RemoveState(int stateId)
	{
		if (stateMap == null) return;
		if (stateMap.ContainsKey(stateId))
			stateMap.Remove(stateId);
	}

	/// <summary>
	/// 清楚所有状态事件绑定
	/// </summary>
	public void ClearState()
	{
		if (stateMap == null) return;
		stateMap.Clear();
	}

	/// <summary>
	/// 设置当前按钮是什么状态
	/// </summary>
	public void SetState(int stateId)
	{
		if (stateMap == null) return;
		if (!stateMap.ContainsKey(stateId)) return;
		// Unregistered ids return above and leave CurrentState unchanged; a null sprite from
		// AddState is assigned as is.
		CurrentState = stateId;
		ButtonState bs = stateMap[stateId];
		Image img = targetGraphic as Image;
		if (img != null)
			img.sprite = bs.sprite;
		if (stateMap[stateId].callBack != null)
			stateMap[stateId].callBack();
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		stateMap.Clear();
	}


}
