/*
 * Unity ScriptableObject asset that stores a serialized list of HolderMeta entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class AssetHolder : ScriptableObject
{

    public List<HolderMeta> holdList;
}
