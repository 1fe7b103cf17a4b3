/*
 * Recolors a Graphic's mesh with a vertical gradient, each vertex's color interpolated from
 * bottomColor to topColor by its height within the mesh's vertical span.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 改变UI渐变颜色 用以展示
/// </summary>
[RequireComponent(typeof(Graphic))]
[DisallowMultipleComponent]
public class ZUIGradient : BaseMeshEffect
{
	[SerializeField]
	private Color32 topColor = Color.white;
	[SerializeField]
	private Color32 bottomColor = Color.gray;

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive())
		{
			return;
		}

		List<UIVertex> vertexList = new List<UIVertex>();
		// The stream lists each triangle's vertices separately, so it is written back with
		// AddUIVertexTriangleStream after clearing.
		vh.GetUIVertexStream(vertexList);

		int count = vertexList.Count;
		ApplyGradient(vertexList, 0, count);

		vh.Clear();
		vh.AddUIVertexTriangleStream(vertexList);
	}

	/// <summary>
	/// 设置R、G、B值
	/// </summary>
	public void SetBottomColor(byte r, byte g, byte b)
	{
		bottomColor.r = r;
		bottomColor.g = g;
		bottomColor.b = b;
		// Only RGB changes and alpha is kept; marking vertices dirty makes ModifyMesh rerun with
		// the new color.
		graphic.SetVerticesDirty();
	}

	/// <summary>
	/// 按顶点高度应用渐变颜色
	/// </summary>
	private void ApplyGradient(List<UIVertex> vertexList, int start, int end)
	{
		if (vertexList.Count == 0) {
			return;
		}
		float min = vertexList [0].position.y;
		float max = vertexList [0].position.y;
		for (int i = start; i < end; i++) {
			float y = vertexList[i].position.y;
			if (y > max) {
				max = y;
			} else if (y < min) {
				min = y;
			}
		}

		float val = max - min;
		for (int i = start; i < end; i++) {
			UIVertex vertex = vertexList [i];
			// Example: with min 0 and max 100, a vertex at y 25 gets the color a quarter of the
			// way from bottomColor to topColor.
			vertex.color = Color32.Lerp (bottomColor, topColor, (vertex.position.y - min) / val);
			vertexList [i] = vertex;
		}
	}
}
