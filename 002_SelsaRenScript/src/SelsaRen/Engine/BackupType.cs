namespace SelsaRen.Engine
{
    /// <summary>
    /// Kind of a backup set.
    /// </summary>
    public enum BackupType
    {
        DatabaseFull,
        DatabaseDifferential,
        Log
    }
}
