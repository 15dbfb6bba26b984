/*
 * Contract for the project object the scripting code works with, covering two sides' server and
 * database versions, compatibility levels, console or GUI mode, progress reporting, cancellation,
 * name qualification and project file state. Read-only and settable values are mixed in one
 * interface.
 */
using SelsaRen.Common.UI;
using SelsaRen.Common.Shared;
using SelsaRen.Common.Scripting;
using SelsaRen.Common.DB;
using SelsaRen.Script.CoreProject;

namespace SelsaRen.Script.UI
{
    public interface ICoreProject
    {
        ScriptCompatibilityLevel ComparisonCompatibilityLevel { get; }
        string CurrentOwnerCaption { get; }
        int DataRowCount { get; set; }
        int DB1Version { get; set; }
        int DB2Version { get; set; }
        void FreeCatalogData();
        /// <summary>
        /// Sets the text and the min to max range for total progress; the UpdateTotalProgress
        /// overloads take new text or none.
        /// </summary>
        void InitTotalProgress(string progressText, int min, int max);
        bool IsConsoleMode { get; set; }
        bool IsDB2005 { get; }
        bool IsDB2005Indirect { get; }
        bool IsGuiMode { get; set; }
        bool IsMasterServer2005Compatible { get; }
        bool IsSql2005 { get; }
        bool IsSql2005Indirect { get; }
        bool IsTargetServer2005Compatible { get; }
        string LastSavedOptions { get; }
        bool LoggedIntoDBs { get; }
        bool Master2Target { get; set; }
        ScriptCompatibilityLevel MatchingCompatibilityLevel { get; }
        ScriptCompatibilityLevel MaxCompatibilityLevel { get; }
        ScriptCompatibilityLevel MinCompatibilityLevel { get; }
        event DelegateOnConsoleWriteLine OnConsoleWriteLine;
        int Server1Version { get; set; }
        int Server2Version { get; set; }
        /// <summary>
        /// Cancellation spans four members; HandleCancel receives the ECancelException itself.
        /// </summary>
        void ResetCancel();
        void CheckCancel();
        void SetCancel();
        void HandleCancel(SelsaRen.Common.Scripting.ECancelException exception);
        void SetProgressInfo(IProgressInfo total);
        /// <summary>
        /// This overload adds a sub-progress beside the total.
        /// </summary>
        void SetProgressInfo(IProgressInfo total, IProgressInfo subprogress);
        ScriptCompatibilityLevel SynchronizeCompatibilityLevel { get; }
        IProgressInfo TotalProgress { get; }
        void Message(string msg);
        void UpdateTotalProgress(string progressText);
        void UpdateTotalProgress();
        /// <summary>
        /// Same signature as DelegateOnGetQualifiedName, so this method can be passed as that
        /// delegate.
        /// </summary>
        string GetQualifiedName(string owner, string name);
        string Delimiter { get; }
        /// <summary>
        /// Both strings are out parameters, so an implementation must assign each before returning.
        /// </summary>
        void BackupScript(out string scriptBackup, out string scriptRestore);

        bool IsNew { get; set; }
        bool IsDirty { get; set; }
        bool IsExists { get; set; }
        string FileName { get; set; }
        string ProjectName { get; }
        bool IsRecomparing { get; set; }
        SelsaRen.Common.SC.DbTypeToFileNameMap MapDbTypeToFileName1 { get; set; }
        SelsaRen.Common.SC.DbTypeToFileNameMap MapDbTypeToFileName2 { get; set; }
        void SaveDatabaseSettingsInfo();
    }
}
