using System;
using System.Reflection;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.Enums;

namespace SelsaRen.Common.Cli
{
    /// <summary>
    /// Reads the /db_compatibility_level value: its text for messages and the scripting level it
    /// stands for. Compiled with the program, whose enum the switch uses.
    /// </summary>
    public static class CliDbCompatibilityMode
    {
        #region Methods

        /// <summary>
        /// The text of the level (its CliDescription), e.g. for the verbose output.
        /// </summary>
        public static string GetString(CLIDatabaseCompatibilityLevel level)
        {
            FieldInfo field = typeof(CLIDatabaseCompatibilityLevel).GetField(level.ToString());
            CliDescriptionAttribute description = field == null ? null
                : (CliDescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(CliDescriptionAttribute));
            return description == null ? level.ToString() : description.Description;
        }

        /// <summary>
        /// The scripting level of the switch value, matching the levels the window offers
        /// (Commons.GetDbCompLevel: SQL Server 2008 scripts as 10.5). Amazon RDS runs a current
        /// SQL Server and scripts as the newest level.
        /// </summary>
        public static ScriptCompatibilityLevel GetValue(CLIDatabaseCompatibilityLevel level)
        {
            switch (level)
            {
                case CLIDatabaseCompatibilityLevel.SQL2005:
                    return ScriptCompatibilityLevel.Sql90;
                case CLIDatabaseCompatibilityLevel.SQL2008:
                    return ScriptCompatibilityLevel.Sql105;
                case CLIDatabaseCompatibilityLevel.SQL2012:
                    return ScriptCompatibilityLevel.Sql110;
                case CLIDatabaseCompatibilityLevel.SQL2014:
                    return ScriptCompatibilityLevel.Sql120;
                case CLIDatabaseCompatibilityLevel.SQL2016:
                    return ScriptCompatibilityLevel.Sql130;
                case CLIDatabaseCompatibilityLevel.SQL2017:
                    return ScriptCompatibilityLevel.Sql140;
                case CLIDatabaseCompatibilityLevel.SQL2019:
                case CLIDatabaseCompatibilityLevel.AmazonRDS:
                    return ScriptCompatibilityLevel.Sql150;
                case CLIDatabaseCompatibilityLevel.Azure:
                    return ScriptCompatibilityLevel.SqlAzure;
                default:
                    return ScriptCompatibilityLevel.Default;
            }
        }

        #endregion
    }
}
