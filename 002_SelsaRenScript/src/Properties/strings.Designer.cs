namespace SelsaRen.Script.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal strings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SelsaRen.Script.Properties.strings", typeof(strings).Assembly);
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

        internal static string ActivationCaption {
            get {
                return ResourceManager.GetString("ActivationCaption", resourceCulture);
            }
        }

        internal static string AzureNotSupportingExProp {
            get {
                return ResourceManager.GetString("AzureNotSupportingExProp", resourceCulture);
            }
        }

        internal static string BackupsetCannotBeUsed {
            get {
                return ResourceManager.GetString("BackupsetCannotBeUsed", resourceCulture);
            }
        }

        internal static string BatchScriptSaved {
            get {
                return ResourceManager.GetString("BatchScriptSaved", resourceCulture);
            }
        }

        internal static string ChooseScriptFileName {
            get {
                return ResourceManager.GetString("ChooseScriptFileName", resourceCulture);
            }
        }

        internal static string ChServer {
            get {
                return ResourceManager.GetString("ChServer", resourceCulture);
            }
        }

        internal static string ClearMaxValue {
            get {
                return ResourceManager.GetString("ClearMaxValue", resourceCulture);
            }
        }

        internal static string ClearMaxValueAll {
            get {
                return ResourceManager.GetString("ClearMaxValueAll", resourceCulture);
            }
        }

        internal static string CliApplyProfile {
            get {
                return ResourceManager.GetString("CliApplyProfile", resourceCulture);
            }
        }

        internal static string CliCannotLoadProject {
            get {
                return ResourceManager.GetString("CliCannotLoadProject", resourceCulture);
            }
        }

        internal static string CliConnectFailed {
            get {
                return ResourceManager.GetString("CliConnectFailed", resourceCulture);
            }
        }

        internal static string CliConnectTo {
            get {
                return ResourceManager.GetString("CliConnectTo", resourceCulture);
            }
        }

        internal static string CliConnectToDb {
            get {
                return ResourceManager.GetString("CliConnectToDb", resourceCulture);
            }
        }

        internal static string CliCSharpFileExists {
            get {
                return ResourceManager.GetString("CliCSharpFileExists", resourceCulture);
            }
        }

        internal static string CliDbNotFound {
            get {
                return ResourceManager.GetString("CliDbNotFound", resourceCulture);
            }
        }

        internal static string CliDbNotSpec {
            get {
                return ResourceManager.GetString("CliDbNotSpec", resourceCulture);
            }
        }

        internal static string CliDbTwice {
            get {
                return ResourceManager.GetString("CliDbTwice", resourceCulture);
            }
        }

        internal static string CliExcludesWarning {
            get {
                return ResourceManager.GetString("CliExcludesWarning", resourceCulture);
            }
        }

        internal static string CliFileExc {
            get {
                return ResourceManager.GetString("CliFileExc", resourceCulture);
            }
        }

        internal static string CliFileExists {
            get {
                return ResourceManager.GetString("CliFileExists", resourceCulture);
            }
        }

        internal static string CliFolderExc {
            get {
                return ResourceManager.GetString("CliFolderExc", resourceCulture);
            }
        }

        internal static string CliIncludesWarning1 {
            get {
                return ResourceManager.GetString("CliIncludesWarning1", resourceCulture);
            }
        }

        internal static string CliIncludesWarning2 {
            get {
                return ResourceManager.GetString("CliIncludesWarning2", resourceCulture);
            }
        }

        internal static string CliIncludesWarning3 {
            get {
                return ResourceManager.GetString("CliIncludesWarning3", resourceCulture);
            }
        }

        internal static string CliLoadingProject {
            get {
                return ResourceManager.GetString("CliLoadingProject", resourceCulture);
            }
        }

        internal static string CliLoadProject {
            get {
                return ResourceManager.GetString("CliLoadProject", resourceCulture);
            }
        }

        internal static string CliNotExistsOutputFolder {
            get {
                return ResourceManager.GetString("CliNotExistsOutputFolder", resourceCulture);
            }
        }

        internal static string CliOutputFile {
            get {
                return ResourceManager.GetString("CliOutputFile", resourceCulture);
            }
        }

        internal static string CliOutputFileNotExists {
            get {
                return ResourceManager.GetString("CliOutputFileNotExists", resourceCulture);
            }
        }

        internal static string CliOutputFiles {
            get {
                return ResourceManager.GetString("CliOutputFiles", resourceCulture);
            }
        }

        internal static string CliOutputFolder {
            get {
                return ResourceManager.GetString("CliOutputFolder", resourceCulture);
            }
        }

        internal static string CliOutputFolderExe {
            get {
                return ResourceManager.GetString("CliOutputFolderExe", resourceCulture);
            }
        }

        internal static string CliOutputType {
            get {
                return ResourceManager.GetString("CliOutputType", resourceCulture);
            }
        }

        internal static string CliPtrnWarning {
            get {
                return ResourceManager.GetString("CliPtrnWarning", resourceCulture);
            }
        }

        internal static string CliScrInIndividual {
            get {
                return ResourceManager.GetString("CliScrInIndividual", resourceCulture);
            }
        }

        internal static string CliScriptingMode {
            get {
                return ResourceManager.GetString("CliScriptingMode", resourceCulture);
            }
        }

        internal static string CliSelectionIncorrect {
            get {
                return ResourceManager.GetString("CliSelectionIncorrect", resourceCulture);
            }
        }

        internal static string CliSelectionNotFound {
            get {
                return ResourceManager.GetString("CliSelectionNotFound", resourceCulture);
            }
        }

        internal static string Collection {
            get {
                return ResourceManager.GetString("Collection", resourceCulture);
            }
        }

        internal static string CompileExceptionMsg {
            get {
                return ResourceManager.GetString("CompileExceptionMsg", resourceCulture);
            }
        }

        internal static string CSharpFileFilter {
            get {
                return ResourceManager.GetString("CSharpFileFilter", resourceCulture);
            }
        }

        internal static string CSharpFileName {
            get {
                return ResourceManager.GetString("CSharpFileName", resourceCulture);
            }
        }

        internal static string CSharpIncorrectFormat {
            get {
                return ResourceManager.GetString("CSharpIncorrectFormat", resourceCulture);
            }
        }

        internal static string DbCmptLevelWarning {
            get {
                return ResourceManager.GetString("DbCmptLevelWarning", resourceCulture);
            }
        }

        internal static string DdlCaption {
            get {
                return ResourceManager.GetString("DdlCaption", resourceCulture);
            }
        }

        internal static string DefaultScComment {
            get {
                return ResourceManager.GetString("DefaultScComment", resourceCulture);
            }
        }

        internal static string EditCustomKey {
            get {
                return ResourceManager.GetString("EditCustomKey", resourceCulture);
            }
        }

        internal static string EditInternalPostprocessingScript {
            get {
                return ResourceManager.GetString("EditInternalPostprocessingScript", resourceCulture);
            }
        }

        internal static string EditInternalPreprocessingScript {
            get {
                return ResourceManager.GetString("EditInternalPreprocessingScript", resourceCulture);
            }
        }

        internal static string ErrorConnectionToSC {
            get {
                return ResourceManager.GetString("ErrorConnectionToSC", resourceCulture);
            }
        }

        internal static string ErrorExtractResources {
            get {
                return ResourceManager.GetString("ErrorExtractResources", resourceCulture);
            }
        }

        internal static string ErrorSavingResources {
            get {
                return ResourceManager.GetString("ErrorSavingResources", resourceCulture);
            }
        }

        internal static string ExecFileFilter {
            get {
                return ResourceManager.GetString("ExecFileFilter", resourceCulture);
            }
        }

        internal static string ExecFileName {
            get {
                return ResourceManager.GetString("ExecFileName", resourceCulture);
            }
        }

        internal static string ExecIncorrectFormat {
            get {
                return ResourceManager.GetString("ExecIncorrectFormat", resourceCulture);
            }
        }

        internal static string FailedConnect {
            get {
                return ResourceManager.GetString("FailedConnect", resourceCulture);
            }
        }

        internal static string FailedGetDbList {
            get {
                return ResourceManager.GetString("FailedGetDbList", resourceCulture);
            }
        }

        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }

        internal static string FormatOfBackupFileIsNotRecognized {
            get {
                return ResourceManager.GetString("FormatOfBackupFileIsNotRecognized", resourceCulture);
            }
        }

        internal static string GranularityEmptyTemplate {
            get {
                return ResourceManager.GetString("GranularityEmptyTemplate", resourceCulture);
            }
        }

        internal static string InfoSaveAsAutomationScript {
            get {
                return ResourceManager.GetString("InfoSaveAsAutomationScript", resourceCulture);
            }
        }

        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        internal static string NotValidProfile {
            get {
                return ResourceManager.GetString("NotValidProfile", resourceCulture);
            }
        }

        internal static string NotValidProject {
            get {
                return ResourceManager.GetString("NotValidProject", resourceCulture);
            }
        }

        internal static string ObjComment {
            get {
                return ResourceManager.GetString("ObjComment", resourceCulture);
            }
        }

        internal static string ObjectFooterTemplate {
            get {
                return ResourceManager.GetString("ObjectFooterTemplate", resourceCulture);
            }
        }

        internal static string ObjectHeaderTemplate {
            get {
                return ResourceManager.GetString("ObjectHeaderTemplate", resourceCulture);
            }
        }

        internal static string ObjFooter {
            get {
                return ResourceManager.GetString("ObjFooter", resourceCulture);
            }
        }

        internal static string ObjHeader {
            get {
                return ResourceManager.GetString("ObjHeader", resourceCulture);
            }
        }

        internal static string ObjTagsCommon {
            get {
                return ResourceManager.GetString("ObjTagsCommon", resourceCulture);
            }
        }

        internal static string ObjTagsOther {
            get {
                return ResourceManager.GetString("ObjTagsOther", resourceCulture);
            }
        }

        internal static string OpenFile {
            get {
                return ResourceManager.GetString("OpenFile", resourceCulture);
            }
        }

        internal static string OpenSqlScript {
            get {
                return ResourceManager.GetString("OpenSqlScript", resourceCulture);
            }
        }

        internal static string OptionNotChecked {
            get {
                return ResourceManager.GetString("OptionNotChecked", resourceCulture);
            }
        }

        internal static string OutputTsql {
            get {
                return ResourceManager.GetString("OutputTsql", resourceCulture);
            }
        }

        internal static string Owner {
            get {
                return ResourceManager.GetString("Owner", resourceCulture);
            }
        }

        internal static string OwnMapCaptionMaster {
            get {
                return ResourceManager.GetString("OwnMapCaptionMaster", resourceCulture);
            }
        }

        internal static string OwnMapCaptionTarget {
            get {
                return ResourceManager.GetString("OwnMapCaptionTarget", resourceCulture);
            }
        }

        internal static string OwnMapChange {
            get {
                return ResourceManager.GetString("OwnMapChange", resourceCulture);
            }
        }

        internal static string OwnMapExclude {
            get {
                return ResourceManager.GetString("OwnMapExclude", resourceCulture);
            }
        }

        internal static string OwnMapInclude {
            get {
                return ResourceManager.GetString("OwnMapInclude", resourceCulture);
            }
        }

        internal static string OwnMapManage {
            get {
                return ResourceManager.GetString("OwnMapManage", resourceCulture);
            }
        }

        internal static string PleaseSelectAtLeastOneObjectType {
            get {
                return ResourceManager.GetString("PleaseSelectAtLeastOneObjectType", resourceCulture);
            }
        }

        internal static string PreviewGrid {
            get {
                return ResourceManager.GetString("PreviewGrid", resourceCulture);
            }
        }

        internal static string PreviewHeader {
            get {
                return ResourceManager.GetString("PreviewHeader", resourceCulture);
            }
        }

        internal static string PreviewHeaderTemplate {
            get {
                return ResourceManager.GetString("PreviewHeaderTemplate", resourceCulture);
            }
        }

        internal static string ProcessData {
            get {
                return ResourceManager.GetString("ProcessData", resourceCulture);
            }
        }

        internal static string ProgressGenScript2 {
            get {
                return ResourceManager.GetString("ProgressGenScript2", resourceCulture);
            }
        }

        internal static string ProgressGenScriptForObj {
            get {
                return ResourceManager.GetString("ProgressGenScriptForObj", resourceCulture);
            }
        }

        internal static string ProgressGenScriptPackage2 {
            get {
                return ResourceManager.GetString("ProgressGenScriptPackage2", resourceCulture);
            }
        }

        internal static string ProgressLoadModel {
            get {
                return ResourceManager.GetString("ProgressLoadModel", resourceCulture);
            }
        }

        internal static string ProgressParsingDb {
            get {
                return ResourceManager.GetString("ProgressParsingDb", resourceCulture);
            }
        }

        internal static string ProjectNotFound {
            get {
                return ResourceManager.GetString("ProjectNotFound", resourceCulture);
            }
        }

        internal static string ProjectWizCaption {
            get {
                return ResourceManager.GetString("ProjectWizCaption", resourceCulture);
            }
        }

        internal static string SaveCSharpSolution {
            get {
                return ResourceManager.GetString("SaveCSharpSolution", resourceCulture);
            }
        }

        internal static string SaveExeInstaller {
            get {
                return ResourceManager.GetString("SaveExeInstaller", resourceCulture);
            }
        }

        internal static string SaveFileAs {
            get {
                return ResourceManager.GetString("SaveFileAs", resourceCulture);
            }
        }

        internal static string SaveSQLScript {
            get {
                return ResourceManager.GetString("SaveSQLScript", resourceCulture);
            }
        }

        internal static string SCCConnectFailed {
            get {
                return ResourceManager.GetString("SCCConnectFailed", resourceCulture);
            }
        }

        internal static string SCCEmptyProject {
            get {
                return ResourceManager.GetString("SCCEmptyProject", resourceCulture);
            }
        }

        internal static string ScConnectionFailedFmt {
            get {
                return ResourceManager.GetString("ScConnectionFailedFmt", resourceCulture);
            }
        }

        internal static string SCEmptyConfig {
            get {
                return ResourceManager.GetString("SCEmptyConfig", resourceCulture);
            }
        }

        internal static string SCEmptyDriver {
            get {
                return ResourceManager.GetString("SCEmptyDriver", resourceCulture);
            }
        }

        internal static string SCEmptyHost {
            get {
                return ResourceManager.GetString("SCEmptyHost", resourceCulture);
            }
        }

        internal static string SCEmptyUser {
            get {
                return ResourceManager.GetString("SCEmptyUser", resourceCulture);
            }
        }

        internal static string Schema {
            get {
                return ResourceManager.GetString("Schema", resourceCulture);
            }
        }

        internal static string SchMapCaptionMaster {
            get {
                return ResourceManager.GetString("SchMapCaptionMaster", resourceCulture);
            }
        }

        internal static string SchMapCaptionTarget {
            get {
                return ResourceManager.GetString("SchMapCaptionTarget", resourceCulture);
            }
        }

        internal static string SchMapChange {
            get {
                return ResourceManager.GetString("SchMapChange", resourceCulture);
            }
        }

        internal static string SchMapExclude {
            get {
                return ResourceManager.GetString("SchMapExclude", resourceCulture);
            }
        }

        internal static string SchMapInclude {
            get {
                return ResourceManager.GetString("SchMapInclude", resourceCulture);
            }
        }

        internal static string SchMapManage {
            get {
                return ResourceManager.GetString("SchMapManage", resourceCulture);
            }
        }

        internal static string SCLabelWhiteSpacesError {
            get {
                return ResourceManager.GetString("SCLabelWhiteSpacesError", resourceCulture);
            }
        }

        internal static string SCMSelFiles {
            get {
                return ResourceManager.GetString("SCMSelFiles", resourceCulture);
            }
        }

        internal static string ScriptFileHeaderTemplate {
            get {
                return ResourceManager.GetString("ScriptFileHeaderTemplate", resourceCulture);
            }
        }

        internal static string ScriptFooter {
            get {
                return ResourceManager.GetString("ScriptFooter", resourceCulture);
            }
        }

        internal static string ScriptHeader {
            get {
                return ResourceManager.GetString("ScriptHeader", resourceCulture);
            }
        }

        internal static string ScriptHeaderTemplate {
            get {
                return ResourceManager.GetString("ScriptHeaderTemplate", resourceCulture);
            }
        }

        internal static string ScriptObjectsFilter {
            get {
                return ResourceManager.GetString("ScriptObjectsFilter", resourceCulture);
            }
        }

        internal static string ScriptsFooterTemplate {
            get {
                return ResourceManager.GetString("ScriptsFooterTemplate", resourceCulture);
            }
        }

        internal static string ScriptWizCaption {
            get {
                return ResourceManager.GetString("ScriptWizCaption", resourceCulture);
            }
        }

        internal static string ScUpdatingCompletedFmt {
            get {
                return ResourceManager.GetString("ScUpdatingCompletedFmt", resourceCulture);
            }
        }

        internal static string ScUpdatingErrorFmt {
            get {
                return ResourceManager.GetString("ScUpdatingErrorFmt", resourceCulture);
            }
        }

        internal static string ScUpdatingNotCompletedFmt {
            get {
                return ResourceManager.GetString("ScUpdatingNotCompletedFmt", resourceCulture);
            }
        }

        internal static string SelectDbWarning {
            get {
                return ResourceManager.GetString("SelectDbWarning", resourceCulture);
            }
        }

        internal static string SelectIndividualScriptsWarning {
            get {
                return ResourceManager.GetString("SelectIndividualScriptsWarning", resourceCulture);
            }
        }

        internal static string SelectObjWarning {
            get {
                return ResourceManager.GetString("SelectObjWarning", resourceCulture);
            }
        }

        internal static string SelectScriptsFolderWarning {
            get {
                return ResourceManager.GetString("SelectScriptsFolderWarning", resourceCulture);
            }
        }

        internal static string ServerType2000 {
            get {
                return ResourceManager.GetString("ServerType2000", resourceCulture);
            }
        }

        internal static string ServerType2005 {
            get {
                return ResourceManager.GetString("ServerType2005", resourceCulture);
            }
        }

        internal static string ServerType2008 {
            get {
                return ResourceManager.GetString("ServerType2008", resourceCulture);
            }
        }

        internal static string ServerType2012 {
            get {
                return ResourceManager.GetString("ServerType2012", resourceCulture);
            }
        }

        internal static string SpecifiedCollationCannotBeNull {
            get {
                return ResourceManager.GetString("SpecifiedCollationCannotBeNull", resourceCulture);
            }
        }

        internal static string SpecifyOrUncheckOption {
            get {
                return ResourceManager.GetString("SpecifyOrUncheckOption", resourceCulture);
            }
        }

        internal static string SpecifyProcessingScript {
            get {
                return ResourceManager.GetString("SpecifyProcessingScript", resourceCulture);
            }
        }

        internal static string SpecifyProcessingScriptLocation {
            get {
                return ResourceManager.GetString("SpecifyProcessingScriptLocation", resourceCulture);
            }
        }

        internal static string StsDatabaseTooltip {
            get {
                return ResourceManager.GetString("StsDatabaseTooltip", resourceCulture);
            }
        }

        internal static string StsFolderTooltip {
            get {
                return ResourceManager.GetString("StsFolderTooltip", resourceCulture);
            }
        }

        internal static string StsServerTooltip {
            get {
                return ResourceManager.GetString("StsServerTooltip", resourceCulture);
            }
        }

        internal static string StsSpaces {
            get {
                return ResourceManager.GetString("StsSpaces", resourceCulture);
            }
        }

        internal static string tagsBoth {
            get {
                return ResourceManager.GetString("tagsBoth", resourceCulture);
            }
        }

        internal static string tagsData {
            get {
                return ResourceManager.GetString("tagsData", resourceCulture);
            }
        }

        internal static string tagsStructure {
            get {
                return ResourceManager.GetString("tagsStructure", resourceCulture);
            }
        }

        internal static string UseEmbeddedScriptEdit {
            get {
                return ResourceManager.GetString("UseEmbeddedScriptEdit", resourceCulture);
            }
        }

        internal static string UserOrPassErrorr {
            get {
                return ResourceManager.GetString("UserOrPassErrorr", resourceCulture);
            }
        }

        internal static string WizScrDatabaseH1 {
            get {
                return ResourceManager.GetString("WizScrDatabaseH1", resourceCulture);
            }
        }

        internal static string WizScrDatabaseH2 {
            get {
                return ResourceManager.GetString("WizScrDatabaseH2", resourceCulture);
            }
        }

        internal static string WizScrDataBatchesH1 {
            get {
                return ResourceManager.GetString("WizScrDataBatchesH1", resourceCulture);
            }
        }

        internal static string WizScrDataBatchesH2 {
            get {
                return ResourceManager.GetString("WizScrDataBatchesH2", resourceCulture);
            }
        }

        internal static string WizScrDataFormatH1 {
            get {
                return ResourceManager.GetString("WizScrDataFormatH1", resourceCulture);
            }
        }

        internal static string WizScrDataFormatH2 {
            get {
                return ResourceManager.GetString("WizScrDataFormatH2", resourceCulture);
            }
        }

        internal static string WizScrDataH1 {
            get {
                return ResourceManager.GetString("WizScrDataH1", resourceCulture);
            }
        }

        internal static string WizScrDataH2 {
            get {
                return ResourceManager.GetString("WizScrDataH2", resourceCulture);
            }
        }

        internal static string WizScrDataIntegrityH1 {
            get {
                return ResourceManager.GetString("WizScrDataIntegrityH1", resourceCulture);
            }
        }

        internal static string WizScrDataIntegrityH2 {
            get {
                return ResourceManager.GetString("WizScrDataIntegrityH2", resourceCulture);
            }
        }

        internal static string WizScrFileH1 {
            get {
                return ResourceManager.GetString("WizScrFileH1", resourceCulture);
            }
        }

        internal static string WizScrFileH2 {
            get {
                return ResourceManager.GetString("WizScrFileH2", resourceCulture);
            }
        }

        internal static string WizScrFormatH1 {
            get {
                return ResourceManager.GetString("WizScrFormatH1", resourceCulture);
            }
        }

        internal static string WizScrFormatH2 {
            get {
                return ResourceManager.GetString("WizScrFormatH2", resourceCulture);
            }
        }

        internal static string WizScrModulesH1 {
            get {
                return ResourceManager.GetString("WizScrModulesH1", resourceCulture);
            }
        }

        internal static string WizScrModulesH2 {
            get {
                return ResourceManager.GetString("WizScrModulesH2", resourceCulture);
            }
        }

        internal static string WizScrOutputVersionH1 {
            get {
                return ResourceManager.GetString("WizScrOutputVersionH1", resourceCulture);
            }
        }

        internal static string WizScrOutputVersionH2 {
            get {
                return ResourceManager.GetString("WizScrOutputVersionH2", resourceCulture);
            }
        }

        internal static string WizScrOwnerMapH11 {
            get {
                return ResourceManager.GetString("WizScrOwnerMapH11", resourceCulture);
            }
        }

        internal static string WizScrOwnerMapH12 {
            get {
                return ResourceManager.GetString("WizScrOwnerMapH12", resourceCulture);
            }
        }

        internal static string WizScrOwnerMapH21 {
            get {
                return ResourceManager.GetString("WizScrOwnerMapH21", resourceCulture);
            }
        }

        internal static string WizScrOwnerMapH22 {
            get {
                return ResourceManager.GetString("WizScrOwnerMapH22", resourceCulture);
            }
        }

        internal static string WizScrPackAboutH1 {
            get {
                return ResourceManager.GetString("WizScrPackAboutH1", resourceCulture);
            }
        }

        internal static string WizScrPackAboutH2 {
            get {
                return ResourceManager.GetString("WizScrPackAboutH2", resourceCulture);
            }
        }

        internal static string WizScrPackDbPropH1 {
            get {
                return ResourceManager.GetString("WizScrPackDbPropH1", resourceCulture);
            }
        }

        internal static string WizScrPackDbPropH2 {
            get {
                return ResourceManager.GetString("WizScrPackDbPropH2", resourceCulture);
            }
        }

        internal static string WizScrPackErrHandlH1 {
            get {
                return ResourceManager.GetString("WizScrPackErrHandlH1", resourceCulture);
            }
        }

        internal static string WizScrPackErrHandlH2 {
            get {
                return ResourceManager.GetString("WizScrPackErrHandlH2", resourceCulture);
            }
        }

        internal static string WizScrPrePostH1 {
            get {
                return ResourceManager.GetString("WizScrPrePostH1", resourceCulture);
            }
        }

        internal static string WizScrPrePostH2 {
            get {
                return ResourceManager.GetString("WizScrPrePostH2", resourceCulture);
            }
        }

        internal static string WizScrStructureH1 {
            get {
                return ResourceManager.GetString("WizScrStructureH1", resourceCulture);
            }
        }

        internal static string WizScrStructureH2 {
            get {
                return ResourceManager.GetString("WizScrStructureH2", resourceCulture);
            }
        }

        internal static string WizScrTransactionH1 {
            get {
                return ResourceManager.GetString("WizScrTransactionH1", resourceCulture);
            }
        }

        internal static string WizScrTransactionH2 {
            get {
                return ResourceManager.GetString("WizScrTransactionH2", resourceCulture);
            }
        }

        internal static string XmlValidationFalse {
            get {
                return ResourceManager.GetString("XmlValidationFalse", resourceCulture);
            }
        }

        internal static string XmlValidationTrue {
            get {
                return ResourceManager.GetString("XmlValidationTrue", resourceCulture);
            }
        }
    }
}
