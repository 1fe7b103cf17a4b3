/*
 * Sends error text to Unity's Debug.Log as an ordinary log line.
 */
using UnityEngine;

public class Report
{
    public Report()
    {
    }

    public static void ReportError(string content)
    {
        Debug.Log(content);
    }
}
