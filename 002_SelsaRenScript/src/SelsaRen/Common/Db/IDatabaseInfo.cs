namespace SelsaRen.Common.Db
{
    /// <summary>
    /// The connection details of one SQL Server database: what a login form, a session or an editor
    /// hands on to a <see cref="Database"/>.
    /// </summary>
    public interface IDatabaseInfo
    {
        string ServerName { get; }
        string DatabaseName { get; }
        string Login { get; }
        string Password { get; }
        bool TrustedConnection { get; }
    }
}
