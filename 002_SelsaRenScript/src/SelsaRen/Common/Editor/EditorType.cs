namespace SelsaRen.Common.Editor
{
    /// <summary>
    /// Where a script is opened: the built-in editors, Management Studio of a SQL Server version,
    /// or a user-named program.
    /// </summary>
    public enum EditorType
    {
        SelsaRenText,
        AEC,
        AEEX,
        Text,
        Other,
        SQLSMS90,
        SQLSMS100,
        SQLSMS110,
        SQLSMS120,
        SQLSMS130,
        SQLSMS140,
        SQLSMS150
    }
}
