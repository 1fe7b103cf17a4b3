/*
 * Static helpers that compare or total dotted version strings.
 */
using System;

public class VersionCompare
{
    /// <summary>
    /// Compares part by part as integers and returns 1, -1 or 0. An empty string is lower than any
    /// non-empty one, and parts that are not numbers count as 0. Only the shorter length is
    /// compared, so "1.2" equals "1.2.5", while "1.10" beats "1.9".
    /// </summary>
    public static int CompareVersion(string v1, string v2)
    {
        if (string.IsNullOrEmpty(v2) && string.IsNullOrEmpty(v1))
        {
            return 0;
        }
        if (string.IsNullOrEmpty(v2))
        {
            return 1;
        }
        if (string.IsNullOrEmpty(v1))
        {
            return -1;
        }
        var list = v1.Split('.');
        var list2 = v2.Split('.');

        for (var i = 0; i < list.Length && i < list2.Length; i++)
        {
            var n1 = 0;
            var n2 = 0;
            int.TryParse(list[i], out n1);
            int.TryParse(list2[i], out n2);
            if (n1 > n2)
            {
                return 1;
            }
            if (n1 < n2)
            {
                return -1;
            }
        }

        return 0;
    }

    /// <summary>
    /// Adds the numeric parts without weighting them, so "1.2.3" gives 6, the same as "3.3". An
    /// empty string gives 0, and parts that are not numbers are skipped.
    /// </summary>
    public static int ConvertToIntVersion(string ver)
    {
        if (string.IsNullOrEmpty(ver))
        {
            return 0;
        }

        var list = ver.Split('.');
        int total = 0;
        for (var i = 0; i < list.Length; i++)
        {            

            var n1 = 0;
            if (int.TryParse(list[i], out n1))
            {
                total += n1;
            }
        }

        return total;
    }

}
