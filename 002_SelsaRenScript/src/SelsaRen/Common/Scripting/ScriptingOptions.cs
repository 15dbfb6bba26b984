using System;
using System.Collections.Generic;
using System.Text;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// The switches that decide what the engine loads and how it writes each object's script.
    /// </summary>
    public interface IScriptingOptions
    {
        /// <summary>The object kinds that Reload reads from the catalog.</summary>
        HashSet<SqlObjClass> Load { get; }
        bool LoadCLRObjects { get; set; }
        ScriptCompatibilityLevel ScriptCompatibility { get; set; }
        ObjectScriptType ScriptType { get; set; }
        Encoding ScriptEncoding { get; set; }
        bool CheckForExistence { get; set; }
        bool IncludeError { get; set; }
        bool SuppressComments { get; set; }
        bool SuppressPrintStatements { get; set; }
        bool SuppressScriptHeader { get; set; }
        bool ScriptAssemblyFiles { get; set; }
        bool DontScriptFulltextIndexesInsideTable { get; set; }
        bool AddOwnerCommentForParser { get; set; }
        bool ManageOwners { get; set; }
        bool UseMappedOwners { get; set; }
        bool IgnoreANSIOptions { get; set; }
        bool IgnoreBoundDefaults { get; set; }
        bool IgnoreBoundRules { get; set; }
        bool IgnoreCase { get; set; }
        bool IgnoreCaseInNames { get; set; }
        bool IgnoreChecks { get; set; }
        bool IgnoreCollations { get; set; }
        bool IgnoreColumnOrders { get; set; }
        bool IgnoreComments { get; set; }
        bool IgnoreConstraintNames { get; set; }
        bool IgnoreDefaults { get; set; }
        bool IgnoreEnabledState { get; set; }
        bool IgnoreExtendedProperties { get; set; }
        bool IgnoreFileGroups { get; set; }
        bool IgnoreForeignKeys { get; set; }
        bool IgnoreFullTextIndexes { get; set; }
        bool IgnoreIndexes { get; set; }
        bool IgnoreIndexesName { get; set; }
        bool IgnorePermissions { get; set; }
        bool IgnorePrimaryKeys { get; set; }
        bool IgnoreSecondaryAttributes { get; set; }
        bool IgnoreSpace { get; set; }
        bool IgnoreStatistics { get; set; }
        bool IgnoreUniques { get; set; }
        bool IgnoreUserDefinedDataTypes { get; set; }
    }

    /// <summary>
    /// The engine's options; a new set loads every kind and writes full scripts with existence
    /// checks, comments and PRINT statements.
    /// </summary>
    public class ScriptingOptions : IScriptingOptions
    {
        #region Constructors

        public ScriptingOptions()
        {
            Load = new HashSet<SqlObjClass>();
            foreach (SqlObjClass kind in Enum.GetValues(typeof(SqlObjClass)))
            {
                if (kind != SqlObjClass.Unknown && (kind & SqlObjClass.All) == 0)
                {
                    Load.Add(kind);
                }
            }
            ScriptCompatibility = ScriptCompatibilityLevel.Default;
            ScriptType = ObjectScriptType.Script;
            ScriptEncoding = Encoding.Unicode;
            CheckForExistence = true;
        }

        #endregion

        #region Properties

        public HashSet<SqlObjClass> Load { get; private set; }
        public bool LoadCLRObjects { get; set; }
        public ScriptCompatibilityLevel ScriptCompatibility { get; set; }
        public ObjectScriptType ScriptType { get; set; }
        public Encoding ScriptEncoding { get; set; }
        public bool CheckForExistence { get; set; }
        public bool IncludeError { get; set; }
        public bool SuppressComments { get; set; }
        public bool SuppressPrintStatements { get; set; }
        public bool SuppressScriptHeader { get; set; }
        public bool ScriptAssemblyFiles { get; set; }
        public bool DontScriptFulltextIndexesInsideTable { get; set; }
        public bool AddOwnerCommentForParser { get; set; }
        public bool ManageOwners { get; set; }
        public bool UseMappedOwners { get; set; }
        public bool IgnoreANSIOptions { get; set; }
        public bool IgnoreBoundDefaults { get; set; }
        public bool IgnoreBoundRules { get; set; }
        public bool IgnoreCase { get; set; }
        public bool IgnoreCaseInNames { get; set; }
        public bool IgnoreChecks { get; set; }
        public bool IgnoreCollations { get; set; }
        public bool IgnoreColumnOrders { get; set; }
        public bool IgnoreComments { get; set; }
        public bool IgnoreConstraintNames { get; set; }
        public bool IgnoreDefaults { get; set; }
        public bool IgnoreEnabledState { get; set; }
        public bool IgnoreExtendedProperties { get; set; }
        public bool IgnoreFileGroups { get; set; }
        public bool IgnoreForeignKeys { get; set; }
        public bool IgnoreFullTextIndexes { get; set; }
        public bool IgnoreIndexes { get; set; }
        public bool IgnoreIndexesName { get; set; }
        public bool IgnorePermissions { get; set; }
        public bool IgnorePrimaryKeys { get; set; }
        public bool IgnoreSecondaryAttributes { get; set; }
        public bool IgnoreSpace { get; set; }
        public bool IgnoreStatistics { get; set; }
        public bool IgnoreUniques { get; set; }
        public bool IgnoreUserDefinedDataTypes { get; set; }

        #endregion
    }
}
