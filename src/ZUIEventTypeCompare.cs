/*
 * Compares ZUIEventType values with == and uses the value cast to int as the hash code.
 */
using System.Collections.Generic;

public class ZUIEventTypeCompare : IEqualityComparer<ZUIEventType>
{
    public bool Equals(ZUIEventType x, ZUIEventType y)
    {
        return x == y;
    }

    public int GetHashCode(ZUIEventType obj)
    {
        return (int)obj;
    }
}
