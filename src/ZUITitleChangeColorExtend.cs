/*
 * Tints a UI graphic with SelectColor or UnselectColor as the base title is selected or
 * unselected, after running the base handling.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZUITitleChangeColorExtend : ZUITableTitleExtend {
	public Graphic sourceGraphic;
	public Color SelectColor = Color.gray;
	public Color UnselectColor = Color.white;

	public override void OnSelected() {
		base.OnSelected();
		// Needs sourceGraphic to be assigned first.
		sourceGraphic.color = SelectColor;
	}

	public override void OnUnselected() {
		base.OnUnselected();
		sourceGraphic.color = UnselectColor;
	}

	protected override void OnDestroy() {
		base.OnDestroy();
		sourceGraphic = null;
	}
}
