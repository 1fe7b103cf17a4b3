namespace Tower
{
    /// <summary>
    /// Short forms over Debuger for code inside Tower; Report sends an error on to the global
    /// Report.
    /// </summary>
    public static class Debugger
    {
        public static void Log(string msg)
        {
            Debuger.Log(msg);
        }

        public static void LogError(string msg)
        {
            Debuger.Err(msg);
        }

        public static class Report
        {
            public static void ReportError(string content)
            {
                global::Report.ReportError(content);
            }
        }
    }
}
