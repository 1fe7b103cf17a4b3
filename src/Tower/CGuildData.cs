namespace Tower
{
    /// <summary>
    /// Guild constants. Guild jobs are 1 帮主, 2 副帮, 3 长老, 4 帮众 (HangPointWnd); OFFICE_NULL is
    /// a role without a guild office.
    /// </summary>
    public class CGuildData
    {
        public const int OFFICE_NULL = 0;
    }
}
