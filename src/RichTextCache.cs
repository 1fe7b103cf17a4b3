/*
 * Holds laid-out rows of render entries and their total height for reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class RichTextCache
{
	public List<List<ZUIRenderElement>> rendLineArrs;
	public int high;
}
