/*
 * Compares UILayer values with == and hashes each by its integer value.
 */
using System.Collections.Generic;

public class UILayerCompare : IEqualityComparer<UILayer>
{
    public bool Equals(UILayer x, UILayer y)
    {
        return x == y;
    }

    public int GetHashCode(UILayer obj)
    {
        return (int)obj;
    }
}
