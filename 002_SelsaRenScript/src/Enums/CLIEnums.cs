/*
 * Option enumerations for the command line; every member carries a CliDescription attribute naming
 * a resource key and the CliStrings type that holds it, so the help text lives in resources.
 * Members number from zero in declaration order unless set, so inserting or reordering members
 * shifts the integers of those after them.
 */
using SelsaRen.Common.Cli;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.Enums
{
    /// <summary>
    /// structure is zero, so an unset field of this type means structure.
    /// </summary>
    public enum CLIMode
    {
		[CliDescription("EnumCliModeStructure", typeof(CliStrings))]
		structure,
		[CliDescription("EnumCliModeData", typeof(CliStrings))]
		data,
		[CliDescription("EnumCliModeBoth", typeof(CliStrings))]
		both
	}

	/// <summary>
	/// Default is zero; the rest name SQL Server releases in ascending order, then Azure and
	/// AmazonRDS at 8 and 9.
	/// </summary>
	public enum CLIDatabaseCompatibilityLevel
	{
		[CliDescription("EnumCliDatabaseCompatibilityLevelDefault", typeof(CliStrings))]
		Default,
		[CliDescription("EnumCliDatabaseCompatibilityLevelSql2005", typeof(CliStrings))]
		SQL2005,
		[CliDescription("EnumCliDatabaseCompatibilityLevelSql2008", typeof(CliStrings))]
		SQL2008,
		[CliDescription("EnumCliDatabaseCompatibilityLevelSql2012", typeof(CliStrings))]
		SQL2012,
		[CliDescription("EnumCliDatabaseCompatibilityLevelSql2014", typeof(CliStrings))]
		SQL2014,
		[CliDescription("EnumCliDatabaseCompatibilityLevelSql2016", typeof(CliStrings))]
		SQL2016,
		[CliDescription("EnumCliDatabaseCompatibilityLevelSql2017", typeof(CliStrings))]
		SQL2017,
		[CliDescription("EnumCliDatabaseCompatibilityLevelSql2019", typeof(CliStrings))]
		SQL2019,
		[CliDescription("EnumCliDatabaseCompatibilityLevelAzureSQLDatabase", typeof(CliStrings))]
		Azure,
		[CliDescription("EnumCliDatabaseCompatibilityLevelAmazonRDS", typeof(CliStrings))]
		AmazonRDS
	}

	/// <summary>
	/// Four text encodings, ascii being zero.
	/// </summary>
	public enum CLIEncoding
	{
		[CliDescription("EnumCliEncodingASCII", typeof(CliStrings))]
		ascii,
		[CliDescription("EnumCliEncodingUnicode", typeof(CliStrings))]
		unicode,
		[CliDescription("EnumCliEncodingUTF7", typeof(CliStrings))]
		utf7,
		[CliDescription("EnumCliEncodingUTF8", typeof(CliStrings))]
		utf8
	}
    
	/// <summary>
	/// VS2005 is zero and VS2019 is 7, one step per listed release.
	/// </summary>
	public enum CLIVisualStudioVersion
	{
		[CliDescription("EnumCliVisualStudioVersion2005", typeof(CliStrings))]
		VS2005,
		[CliDescription("EnumCliVisualStudioVersion2008", typeof(CliStrings))]
		VS2008,
		[CliDescription("EnumCliVisualStudioVersion2010", typeof(CliStrings))]
		VS2010,
		[CliDescription("EnumCliVisualStudioVersion2012", typeof(CliStrings))]
		VS2012,
		[CliDescription("EnumCliVisualStudioVersion2013", typeof(CliStrings))]
		VS2013,
		[CliDescription("EnumCliVisualStudioVersion2015", typeof(CliStrings))]
		VS2015,
		[CliDescription("EnumCliVisualStudioVersion2017", typeof(CliStrings))]
		VS2017,
		[CliDescription("EnumCliVisualStudioVersion2019", typeof(CliStrings))]
		VS2019
	}

	/// <summary>
	/// insert_all is zero; insert_update and insert_new follow as 1 and 2.
	/// </summary>
	public enum CLIInsertType
	{
		[CliDescription("EnumCliInsertTypeAll", typeof(CliStrings))]
		insert_all,
		[CliDescription("EnumCliInsertTypeUpdate", typeof(CliStrings))]
		insert_update,
		[CliDescription("EnumCliInsertTypeNew", typeof(CliStrings))]
		insert_new
	}

	/// <summary>
	/// sql_script is declared equal to sql, so both are zero, share a description key and compare
	/// equal; which of the two names ToString returns for zero is not fixed by .NET.
	/// </summary>
	public enum CLIOutputType
	{
		[CliDescription("EnumCliOutputTypeTSQL", typeof(CliStrings))]
		sql,
		[CliDescription("EnumCliOutputTypeFolder", typeof(CliStrings))]
		script_folder,
		[CliDescription("EnumCliOutputTypeSC", typeof(CliStrings))]
		source_control,
		[CliDescription("EnumCliOutputTypeCS", typeof(CliStrings))]
		csharp,
		[CliDescription("EnumCliOutputTypeNET", typeof(CliStrings))]
		exe_installer,
		// Another name of sql.
		[CliDescription("EnumCliOutputTypeTSQL", typeof(CliStrings))]
		sql_script = sql
	}

	/// <summary>
	/// exclude, include and change are 0, 1 and 2.
	/// </summary>
	public enum CLIOwnerType
	{
		[CliDescription("EnumCliOwnerTypeExclude", typeof(CliStrings))]
		exclude,
		[CliDescription("EnumCliOwnerTypeInclude", typeof(CliStrings))]
		include,
		[CliDescription("EnumCliOwnerTypeChange", typeof(CliStrings))]
		change
	}

	/// <summary>
	/// abort is zero, so it is the value of an unset field.
	/// </summary>
	public enum CLIPackEH
	{
		[CliDescription("EnumCliPackAbort", typeof(CliStrings))]
		abort,
		[CliDescription("EnumCliPackIgnore", typeof(CliStrings))]
		ignore,
		[CliDescription("EnumCliPackAsk", typeof(CliStrings))]
		ask
	}

	/// <summary>
	/// Three recovery model choices, simple, full and bulklogged, numbered 0 to 2.
	/// </summary>
	public enum CLIRecovery
	{
		[CliDescription("EnumCliRecoverySimple", typeof(CliStrings))]
		simple,
		[CliDescription("EnumCliRecoveryFull", typeof(CliStrings))]
		full,
		[CliDescription("EnumCliRecoveryBulkLogged", typeof(CliStrings))]
		bulklogged
	}

	/// <summary>
	/// database is zero; the two script-based sources follow.
	/// </summary>
	public enum CLISourceType
	{
		[CliDescription("EnumCliSourceTypeDb", typeof(CliStrings))]
		database,
		[CliDescription("EnumCliSourceTypeScripts", typeof(CliStrings))]
		individual_scripts,
		[CliDescription("EnumCliSourceTypeFolder", typeof(CliStrings))]
		scripts_folder
	}
}
