namespace SelsaRen.Script.Properties {
    /// <summary>
    ///   Strongly typed access to the headers and descriptions of the info tips (Tooltips.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Tooltips {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Tooltips() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SelsaRen.Script.Properties.Tooltips", typeof(Tooltips).Assembly);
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

        internal static string BitwiseSet {
            get {
                return ResourceManager.GetString("BitwiseSet", resourceCulture);
            }
        }

        internal static string BitwiseSetDesc {
            get {
                return ResourceManager.GetString("BitwiseSetDesc", resourceCulture);
            }
        }

        internal static string Comments {
            get {
                return ResourceManager.GetString("Comments", resourceCulture);
            }
        }

        internal static string CommentsDesc {
            get {
                return ResourceManager.GetString("CommentsDesc", resourceCulture);
            }
        }

        internal static string CompatibilityMode {
            get {
                return ResourceManager.GetString("CompatibilityMode", resourceCulture);
            }
        }

        internal static string CompatibilityModeDesc {
            get {
                return ResourceManager.GetString("CompatibilityModeDesc", resourceCulture);
            }
        }

        internal static string CopyrightTags {
            get {
                return ResourceManager.GetString("CopyrightTags", resourceCulture);
            }
        }

        internal static string CopyrightTagsDesc {
            get {
                return ResourceManager.GetString("CopyrightTagsDesc", resourceCulture);
            }
        }

        internal static string CustomTags {
            get {
                return ResourceManager.GetString("CustomTags", resourceCulture);
            }
        }

        internal static string CustomTagsDesc {
            get {
                return ResourceManager.GetString("CustomTagsDesc", resourceCulture);
            }
        }

        internal static string Header {
            get {
                return ResourceManager.GetString("Header", resourceCulture);
            }
        }

        internal static string PackCollation {
            get {
                return ResourceManager.GetString("PackCollation", resourceCulture);
            }
        }

        internal static string PackCollationDesc {
            get {
                return ResourceManager.GetString("PackCollationDesc", resourceCulture);
            }
        }

        internal static string PackDatabase {
            get {
                return ResourceManager.GetString("PackDatabase", resourceCulture);
            }
        }

        internal static string PackDatabaseDesc {
            get {
                return ResourceManager.GetString("PackDatabaseDesc", resourceCulture);
            }
        }

        internal static string PackDatabaseDirectory {
            get {
                return ResourceManager.GetString("PackDatabaseDirectory", resourceCulture);
            }
        }

        internal static string PackDatabaseDirectoryDesc {
            get {
                return ResourceManager.GetString("PackDatabaseDirectoryDesc", resourceCulture);
            }
        }

        internal static string PackDatabaseSize {
            get {
                return ResourceManager.GetString("PackDatabaseSize", resourceCulture);
            }
        }

        internal static string PackDatabaseSizeDesc {
            get {
                return ResourceManager.GetString("PackDatabaseSizeDesc", resourceCulture);
            }
        }

        internal static string PackLogDirectory {
            get {
                return ResourceManager.GetString("PackLogDirectory", resourceCulture);
            }
        }

        internal static string PackLogDirectoryDesc {
            get {
                return ResourceManager.GetString("PackLogDirectoryDesc", resourceCulture);
            }
        }

        internal static string PackRecoveryMode {
            get {
                return ResourceManager.GetString("PackRecoveryMode", resourceCulture);
            }
        }

        internal static string PackRecoveryModeDesc {
            get {
                return ResourceManager.GetString("PackRecoveryModeDesc", resourceCulture);
            }
        }

        internal static string PRINTStatements {
            get {
                return ResourceManager.GetString("PRINTStatements", resourceCulture);
            }
        }

        internal static string PRINTStatementsDesc {
            get {
                return ResourceManager.GetString("PRINTStatementsDesc", resourceCulture);
            }
        }

        internal static string RecentMaximumItems {
            get {
                return ResourceManager.GetString("RecentMaximumItems", resourceCulture);
            }
        }

        internal static string RecentMaximumItemsDesc {
            get {
                return ResourceManager.GetString("RecentMaximumItemsDesc", resourceCulture);
            }
        }

        internal static string ScriptFooter {
            get {
                return ResourceManager.GetString("ScriptFooter", resourceCulture);
            }
        }

        internal static string ScriptFooterDesc {
            get {
                return ResourceManager.GetString("ScriptFooterDesc", resourceCulture);
            }
        }

        internal static string ScriptFormatObjectFooter {
            get {
                return ResourceManager.GetString("ScriptFormatObjectFooter", resourceCulture);
            }
        }

        internal static string ScriptFormatObjectFooterDesc {
            get {
                return ResourceManager.GetString("ScriptFormatObjectFooterDesc", resourceCulture);
            }
        }

        internal static string ScriptFormatObjectHeader {
            get {
                return ResourceManager.GetString("ScriptFormatObjectHeader", resourceCulture);
            }
        }

        internal static string ScriptFormatObjectHeaderDesc {
            get {
                return ResourceManager.GetString("ScriptFormatObjectHeaderDesc", resourceCulture);
            }
        }

        internal static string ScriptHeader {
            get {
                return ResourceManager.GetString("ScriptHeader", resourceCulture);
            }
        }

        internal static string ScriptHeaderDesc {
            get {
                return ResourceManager.GetString("ScriptHeaderDesc", resourceCulture);
            }
        }

        internal static string VersionNumber {
            get {
                return ResourceManager.GetString("VersionNumber", resourceCulture);
            }
        }

        internal static string VersionNumberDesc {
            get {
                return ResourceManager.GetString("VersionNumberDesc", resourceCulture);
            }
        }
    }
}
