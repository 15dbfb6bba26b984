namespace SelsaRen.Script.Properties {
    /// <summary>
    ///   Strongly typed access to the texts of the windows (GuiStrings.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class GuiStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal GuiStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SelsaRen.Script.Properties.GuiStrings", typeof(GuiStrings).Assembly);
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AdditionalScriptsProNotification {
            get {
                return ResourceManager.GetString("AdditionalScriptsProNotification", resourceCulture);
            }
        }

        internal static string CheckCreateDatabaseOption {
            get {
                return ResourceManager.GetString("CheckCreateDatabaseOption", resourceCulture);
            }
        }

        internal static string CheckDatabase {
            get {
                return ResourceManager.GetString("CheckDatabase", resourceCulture);
            }
        }

        internal static string CommittingScriptsToSpecRepository {
            get {
                return ResourceManager.GetString("CommittingScriptsToSpecRepository", resourceCulture);
            }
        }

        internal static string CommittingScriptsToTheSourceControlRepositoryWasSuccessfullyCompleted {
            get {
                return ResourceManager.GetString("CommittingScriptsToTheSourceControlRepositoryWasSuccessfullyCompleted", resourceCulture);
            }
        }

        internal static string ConnectAndCheckDatabase {
            get {
                return ResourceManager.GetString("ConnectAndCheckDatabase", resourceCulture);
            }
        }

        internal static string CopyrightTags {
            get {
                return ResourceManager.GetString("CopyrightTags", resourceCulture);
            }
        }

        internal static string CreatingScriptsForDatabase {
            get {
                return ResourceManager.GetString("CreatingScriptsForDatabase", resourceCulture);
            }
        }

        internal static string CreatingScriptsForScriptFolder {
            get {
                return ResourceManager.GetString("CreatingScriptsForScriptFolder", resourceCulture);
            }
        }

        internal static string CreatingScriptsInTheScriptFolderWasSuccessfullyCompleted {
            get {
                return ResourceManager.GetString("CreatingScriptsInTheScriptFolderWasSuccessfullyCompleted", resourceCulture);
            }
        }

        internal static string CSharpProNotice {
            get {
                return ResourceManager.GetString("CSharpProNotice", resourceCulture);
            }
        }

        internal static string CustomTags {
            get {
                return ResourceManager.GetString("CustomTags", resourceCulture);
            }
        }

        internal static string Datasource {
            get {
                return ResourceManager.GetString("Datasource", resourceCulture);
            }
        }

        internal static string DbObjectFilterLabel {
            get {
                return ResourceManager.GetString("DbObjectFilterLabel", resourceCulture);
            }
        }

        internal static string ExecutableInstallerProNotice {
            get {
                return ResourceManager.GetString("ExecutableInstallerProNotice", resourceCulture);
            }
        }

        internal static string IllegalCharacters {
            get {
                return ResourceManager.GetString("IllegalCharacters", resourceCulture);
            }
        }

        internal static string InsertAuthorName {
            get {
                return ResourceManager.GetString("InsertAuthorName", resourceCulture);
            }
        }

        internal static string InvalidPtrnVal {
            get {
                return ResourceManager.GetString("InvalidPtrnVal", resourceCulture);
            }
        }

        internal static string LegalText {
            get {
                return ResourceManager.GetString("LegalText", resourceCulture);
            }
        }

        internal static string MainAccepted {
            get {
                return ResourceManager.GetString("MainAccepted", resourceCulture);
            }
        }

        internal static string MainCancel {
            get {
                return ResourceManager.GetString("MainCancel", resourceCulture);
            }
        }

        internal static string MainExample {
            get {
                return ResourceManager.GetString("MainExample", resourceCulture);
            }
        }

        internal static string MainNext {
            get {
                return ResourceManager.GetString("MainNext", resourceCulture);
            }
        }

        internal static string MainPrev {
            get {
                return ResourceManager.GetString("MainPrev", resourceCulture);
            }
        }

        internal static string MainPreview {
            get {
                return ResourceManager.GetString("MainPreview", resourceCulture);
            }
        }

        internal static string MainSave {
            get {
                return ResourceManager.GetString("MainSave", resourceCulture);
            }
        }

        internal static string NoDboOwner {
            get {
                return ResourceManager.GetString("NoDboOwner", resourceCulture);
            }
        }

        internal static string NoOpenedProjectsToBeSaved {
            get {
                return ResourceManager.GetString("NoOpenedProjectsToBeSaved", resourceCulture);
            }
        }

        internal static string NoticeContentEdition {
            get {
                return ResourceManager.GetString("NoticeContentEdition", resourceCulture);
            }
        }

        internal static string NoticeSubTitleEdition {
            get {
                return ResourceManager.GetString("NoticeSubTitleEdition", resourceCulture);
            }
        }

        internal static string NoticeTitleEdition {
            get {
                return ResourceManager.GetString("NoticeTitleEdition", resourceCulture);
            }
        }

        internal static string OptionsAuthor {
            get {
                return ResourceManager.GetString("OptionsAuthor", resourceCulture);
            }
        }

        internal static string OptionsCompany {
            get {
                return ResourceManager.GetString("OptionsCompany", resourceCulture);
            }
        }

        internal static string OptionsCustom1 {
            get {
                return ResourceManager.GetString("OptionsCustom1", resourceCulture);
            }
        }

        internal static string OptionsCustom2 {
            get {
                return ResourceManager.GetString("OptionsCustom2", resourceCulture);
            }
        }

        internal static string OptionsCustom3 {
            get {
                return ResourceManager.GetString("OptionsCustom3", resourceCulture);
            }
        }

        internal static string OptionsLegal {
            get {
                return ResourceManager.GetString("OptionsLegal", resourceCulture);
            }
        }

        internal static string OutputAndMode {
            get {
                return ResourceManager.GetString("OutputAndMode", resourceCulture);
            }
        }

        internal static string PackageProNotification {
            get {
                return ResourceManager.GetString("PackageProNotification", resourceCulture);
            }
        }

        internal static string RecentProjects {
            get {
                return ResourceManager.GetString("RecentProjects", resourceCulture);
            }
        }

        internal static string SaveAsBatchEditionInfo {
            get {
                return ResourceManager.GetString("SaveAsBatchEditionInfo", resourceCulture);
            }
        }

        internal static string ScriptAlreadyExist {
            get {
                return ResourceManager.GetString("ScriptAlreadyExist", resourceCulture);
            }
        }

        internal static string ScriptFolderProNotice {
            get {
                return ResourceManager.GetString("ScriptFolderProNotice", resourceCulture);
            }
        }

        internal static string ScriptingModeChooseError {
            get {
                return ResourceManager.GetString("ScriptingModeChooseError", resourceCulture);
            }
        }

        internal static string SelectOutputFolder {
            get {
                return ResourceManager.GetString("SelectOutputFolder", resourceCulture);
            }
        }

        internal static string SourceControlProNotice {
            get {
                return ResourceManager.GetString("SourceControlProNotice", resourceCulture);
            }
        }

        internal static string StartupAction {
            get {
                return ResourceManager.GetString("StartupAction", resourceCulture);
            }
        }

        internal static string StartupActionDesc {
            get {
                return ResourceManager.GetString("StartupActionDesc", resourceCulture);
            }
        }

        internal static string WizScriptCreate {
            get {
                return ResourceManager.GetString("WizScriptCreate", resourceCulture);
            }
        }

        internal static string WizScriptExportObjectFooter {
            get {
                return ResourceManager.GetString("WizScriptExportObjectFooter", resourceCulture);
            }
        }

        internal static string WizScriptExportObjectFooterInfoTip {
            get {
                return ResourceManager.GetString("WizScriptExportObjectFooterInfoTip", resourceCulture);
            }
        }

        internal static string WizScriptExportObjectHeader {
            get {
                return ResourceManager.GetString("WizScriptExportObjectHeader", resourceCulture);
            }
        }

        internal static string WizScriptExportObjectHeaderInfoTip {
            get {
                return ResourceManager.GetString("WizScriptExportObjectHeaderInfoTip", resourceCulture);
            }
        }

        internal static string WizScriptExportPostScript {
            get {
                return ResourceManager.GetString("WizScriptExportPostScript", resourceCulture);
            }
        }

        internal static string WizScriptExportPostScriptInfoTip {
            get {
                return ResourceManager.GetString("WizScriptExportPostScriptInfoTip", resourceCulture);
            }
        }

        internal static string WizScriptExportPreScript {
            get {
                return ResourceManager.GetString("WizScriptExportPreScript", resourceCulture);
            }
        }

        internal static string WizScriptExportPreScriptInfoTip {
            get {
                return ResourceManager.GetString("WizScriptExportPreScriptInfoTip", resourceCulture);
            }
        }

        internal static string WizScriptExportScriptFooter {
            get {
                return ResourceManager.GetString("WizScriptExportScriptFooter", resourceCulture);
            }
        }

        internal static string WizScriptExportScriptFooterInfoTip {
            get {
                return ResourceManager.GetString("WizScriptExportScriptFooterInfoTip", resourceCulture);
            }
        }

        internal static string WizScriptExportScriptHeader {
            get {
                return ResourceManager.GetString("WizScriptExportScriptHeader", resourceCulture);
            }
        }

        internal static string WizScriptExportScriptHeaderInfoTip {
            get {
                return ResourceManager.GetString("WizScriptExportScriptHeaderInfoTip", resourceCulture);
            }
        }

        internal static string WizScriptSaveAsBatchProjectFile {
            get {
                return ResourceManager.GetString("WizScriptSaveAsBatchProjectFile", resourceCulture);
            }
        }

        internal static string WizScriptSaveAsBatchProjectFileDesc {
            get {
                return ResourceManager.GetString("WizScriptSaveAsBatchProjectFileDesc", resourceCulture);
            }
        }
    }
}
