namespace SelsaRen.Common.Scripting
{
    #region Enums

    /// <summary>
    /// The SQL Server version a script is written for (compatibility level x 10, e.g. Sql90 =
    /// SQL Server 2005); the statements the engine writes follow it.
    /// </summary>
    public enum ScriptCompatibilityLevel
    {
        NoVersion = -1,
        Default = 0,
        Sql70 = 70,
        Sql80 = 80,
        Sql90 = 90,
        SQLServer2005 = Sql90,
        Sql100 = 100,
        SQLServer2008 = Sql100,
        Sql105 = 105,
        SQLServer2008R2 = Sql105,
        Sql110 = 110,
        SQLServer2012 = Sql110,
        Sql120 = 120,
        SQLServer2014 = Sql120,
        Sql130 = 130,
        SQLServer2016 = Sql130,
        Sql140 = 140,
        SQLServer2017 = Sql140,
        Sql150 = 150,
        SQLServer2019 = Sql150,
        SqlAzure = 1000,
        SqlManagedInstance = 1001
    }

    /// <summary>
    /// Named compatibility levels that the callers compare against.
    /// </summary>
    public static class ScriptCompatibility
    {
        public const ScriptCompatibilityLevel SQLServer2005 = ScriptCompatibilityLevel.Sql90;
    }

    /// <summary>
    /// What a script of an object is for: CREATE, ALTER, plain DDL (no checks, no comments) or a
    /// full script.
    /// </summary>
    public enum ObjectScriptType
    {
        Script,
        Create,
        Alter,
        Ddl
    }

    /// <summary>
    /// The action a summary line (comment and PRINT) announces.
    /// </summary>
    public enum ScriptActionType
    {
        Create,
        Drop,
        Alter,
        DropMember,
        AddMember
    }

    /// <summary>
    /// Which objects lose their owner (schema) in the scripts; None, the default of a new project,
    /// takes none away.
    /// </summary>
    public enum IncludingOwners
    {
        /// <summary>Every object keeps its own owner.</summary>
        None,
        /// <summary>No object keeps its owner: the script's user's default schema applies.</summary>
        Default,
        /// <summary>Only objects of dbo keep their owner.</summary>
        Dbo,
        /// <summary>Only objects of the connected user keep their owner.</summary>
        CreatorUser
    }

    /// <summary>
    /// How the object-name handling treats a name that matches a parameter set.
    /// </summary>
    public enum IncludingType
    {
        Ignore,
        Inspect,
        Reject
    }

    #endregion
}
