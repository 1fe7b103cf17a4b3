/*
 * Serializable entry pairing one AssetRevertType value with a list of string parameters.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class HolderMeta
{
    public AssetRevertType type;

    public List<string> paramList = new List<string>();
}
