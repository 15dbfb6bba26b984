namespace SelsaRen.Common.Editor
{
    /// <summary>
    /// Where a script is opened: the built-in editors, Management Studio of a SQL Server version,
    /// or a user-named program. SelsaRenText, the default, is the built-in editor the program opens as AEC.
    /// </summary>
    public enum EditorType
    {
        SelsaRenText,
        AEC = SelsaRenText,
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
