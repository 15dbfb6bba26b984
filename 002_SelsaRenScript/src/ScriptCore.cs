/*
 * Holds the project that is current for the whole process, plus a second temporary project, both
 * in static slots shared by every caller. Name qualification is pluggable: GetQualifiedName calls
 * the OnGetQualifiedName event when it has handlers and otherwise falls back to
 * TagsHelper.BuildQualifiedName. Commons.CurrentProject's setter stores a project in
 * StructureProject and subscribes Commons.GetQualifiedName to that event. Fetching the activation
 * manager logs any exception and returns null.
 */
using System;
using SelsaRen.Common;
using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;
using SelsaRen.Common.Logging;
using System.Collections.Generic;
using Project = SelsaRen.Common.Misc.Project;
using SelsaRen.Common.Services.Database.Scripting;

namespace SelsaRen.Script
{
    public abstract class ScriptCore
    {
        public event DelegateOnGetQualifiedName OnGetQualifiedName;
        internal string GetQualifiedName(string owner, string name)
        {
            // With no subscriber, the default builder is used; with one, the handler's result is
            // returned as is.
            if (OnGetQualifiedName == null)
                return Script.UI.TagsHelper.BuildQualifiedName(owner, name);
            else
                return OnGetQualifiedName(owner, name);
        }
       
       
        private Database database1;

        /// <summary>
        /// Static, so it is one value per process that every caller shares; Commons.CurrentProject
        /// reads and writes it.
        /// </summary>
        private static ScriptCore s_structureProject;
        public static ScriptCore StructureProject
        {
            get
            {
                return s_structureProject;
            }
            set
            {
                s_structureProject = value;
            }
        }

        private static ScriptCore s_tempProject;
        public static ScriptCore TempProject
        {
            get
            {
                return s_tempProject;
            }
            set
            {
                s_tempProject = value;
            }
        }

        private ICollection<IBackupFile> structure;
        public ICollection<IBackupFile> Structure
        {
            get
            {
                return structure;
            }
        }

        /// <summary>
        /// Exposes the same collection as Structure, typed as read-only enumeration.
        /// </summary>
        public IEnumerable<IBackupFile> Catalog
        {
            get
            {
                return Structure;
            }
        }

    
        /// <summary>
        /// Any exception from ActivationManager.Instance is logged and swallowed, so callers must
        /// handle a null result.
        /// </summary>
        public static Activation.ActivationManager GetActivationManagerInstance()
        {
            try
            {
                return Activation.ActivationManager.Instance();
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
            return null;
        }

        public static bool CheckForUpdatesMayBeStarted()
        {
            return true;
        }

        public Database Database1 { get { return this.database1; } }

    }
}
