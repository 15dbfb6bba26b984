namespace SelsaRen.SourceControl.CLI.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SelsaRen.SourceControl.CLI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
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
        
        internal static string SVNADDFILEFAILED {
            get {
                return ResourceManager.GetString("SVNADDFILEFAILED", resourceCulture);
            }
        }
        
        internal static string SVNADDFILESFAILED {
            get {
                return ResourceManager.GetString("SVNADDFILESFAILED", resourceCulture);
            }
        }
        
        internal static string SVNADDFOLDERFAILED {
            get {
                return ResourceManager.GetString("SVNADDFOLDERFAILED", resourceCulture);
            }
        }
        
        internal static string SVNADDLABELFAILED {
            get {
                return ResourceManager.GetString("SVNADDLABELFAILED", resourceCulture);
            }
        }
        
        internal static string SVNALREADYCHECKOUTFILES {
            get {
                return ResourceManager.GetString("SVNALREADYCHECKOUTFILES", resourceCulture);
            }
        }
        
        internal static string SVNCANNOTCHECKOUTROOT {
            get {
                return ResourceManager.GetString("SVNCANNOTCHECKOUTROOT", resourceCulture);
            }
        }
        
        internal static string SVNCANNOTGETROOT {
            get {
                return ResourceManager.GetString("SVNCANNOTGETROOT", resourceCulture);
            }
        }
        
        internal static string SVNCHECKINCONFLICT {
            get {
                return ResourceManager.GetString("SVNCHECKINCONFLICT", resourceCulture);
            }
        }
        
        internal static string SVNCHECKINFAILED {
            get {
                return ResourceManager.GetString("SVNCHECKINFAILED", resourceCulture);
            }
        }
        
        internal static string SVNCHECKINFILENOTWORKINGCOPY {
            get {
                return ResourceManager.GetString("SVNCHECKINFILENOTWORKINGCOPY", resourceCulture);
            }
        }
        
        internal static string SVNCHECKINFOLDERNOTWORKINGCOPY {
            get {
                return ResourceManager.GetString("SVNCHECKINFOLDERNOTWORKINGCOPY", resourceCulture);
            }
        }
        
        internal static string SVNCHECKOUTFAILED {
            get {
                return ResourceManager.GetString("SVNCHECKOUTFAILED", resourceCulture);
            }
        }
        
        internal static string SVNCLEANFAILED {
            get {
                return ResourceManager.GetString("SVNCLEANFAILED", resourceCulture);
            }
        }
        
        internal static string SVNCOMMITCONFLICT {
            get {
                return ResourceManager.GetString("SVNCOMMITCONFLICT", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTADDFILESWORKINGCOPY {
            get {
                return ResourceManager.GetString("SVNCOULDNTADDFILESWORKINGCOPY", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTADDFOLDER {
            get {
                return ResourceManager.GetString("SVNCOULDNTADDFOLDER", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTADDFOLDERWORKINGCOPY {
            get {
                return ResourceManager.GetString("SVNCOULDNTADDFOLDERWORKINGCOPY", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTADDLABEL {
            get {
                return ResourceManager.GetString("SVNCOULDNTADDLABEL", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTCHECKOUTLOCKEDFILE {
            get {
                return ResourceManager.GetString("SVNCOULDNTCHECKOUTLOCKEDFILE", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTCHECKOUTLOCKEDFOLDER {
            get {
                return ResourceManager.GetString("SVNCOULDNTCHECKOUTLOCKEDFOLDER", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTCREATEDIRECTORY {
            get {
                return ResourceManager.GetString("SVNCOULDNTCREATEDIRECTORY", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTDELETE {
            get {
                return ResourceManager.GetString("SVNCOULDNTDELETE", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTGETLIST {
            get {
                return ResourceManager.GetString("SVNCOULDNTGETLIST", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTGETTARGETINFO {
            get {
                return ResourceManager.GetString("SVNCOULDNTGETTARGETINFO", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTLOGINMISSINGPARAM {
            get {
                return ResourceManager.GetString("SVNCOULDNTLOGINMISSINGPARAM", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTREFRESHITEM {
            get {
                return ResourceManager.GetString("SVNCOULDNTREFRESHITEM", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTRENAME {
            get {
                return ResourceManager.GetString("SVNCOULDNTRENAME", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTRENAMEINVALIDNAME {
            get {
                return ResourceManager.GetString("SVNCOULDNTRENAMEINVALIDNAME", resourceCulture);
            }
        }
        
        internal static string SVNCOULDNTRENAMEROOT {
            get {
                return ResourceManager.GetString("SVNCOULDNTRENAMEROOT", resourceCulture);
            }
        }
        
        internal static string SVNDELETEFAILED {
            get {
                return ResourceManager.GetString("SVNDELETEFAILED", resourceCulture);
            }
        }
        
        internal static string SVNDELETEFILEFAILED {
            get {
                return ResourceManager.GetString("SVNDELETEFILEFAILED", resourceCulture);
            }
        }
        
        internal static string SVNEMPTYLOCALPATHSLIST {
            get {
                return ResourceManager.GetString("SVNEMPTYLOCALPATHSLIST", resourceCulture);
            }
        }
        
        internal static string SVNERRORNODEKIND {
            get {
                return ResourceManager.GetString("SVNERRORNODEKIND", resourceCulture);
            }
        }
        
        internal static string SVNFILEEXISTS {
            get {
                return ResourceManager.GetString("SVNFILEEXISTS", resourceCulture);
            }
        }
        
        internal static string SVNGETBYLABELFAILED {
            get {
                return ResourceManager.GetString("SVNGETBYLABELFAILED", resourceCulture);
            }
        }
        
        internal static string SVNGETBYVERSIONFAILED {
            get {
                return ResourceManager.GetString("SVNGETBYVERSIONFAILED", resourceCulture);
            }
        }
        
        internal static string SVNIMPLEMENTORNOTINITIALIZED {
            get {
                return ResourceManager.GetString("SVNIMPLEMENTORNOTINITIALIZED", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERADDFILESCALL {
            get {
                return ResourceManager.GetString("SVNLOGGERADDFILESCALL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERADDFOLDERCALL {
            get {
                return ResourceManager.GetString("SVNLOGGERADDFOLDERCALL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERADDLABEL {
            get {
                return ResourceManager.GetString("SVNLOGGERADDLABEL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERCHECKINCALL {
            get {
                return ResourceManager.GetString("SVNLOGGERCHECKINCALL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERCHECKOUTCALL {
            get {
                return ResourceManager.GetString("SVNLOGGERCHECKOUTCALL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERCLEANCALL {
            get {
                return ResourceManager.GetString("SVNLOGGERCLEANCALL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERDELETEFILE {
            get {
                return ResourceManager.GetString("SVNLOGGERDELETEFILE", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERDELETEFOLDER {
            get {
                return ResourceManager.GetString("SVNLOGGERDELETEFOLDER", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERGETBYLABELCALL {
            get {
                return ResourceManager.GetString("SVNLOGGERGETBYLABELCALL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERGETBYVERSIONCALL {
            get {
                return ResourceManager.GetString("SVNLOGGERGETBYVERSIONCALL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERGETCALL {
            get {
                return ResourceManager.GetString("SVNLOGGERGETCALL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERGETLATESTVERSION {
            get {
                return ResourceManager.GetString("SVNLOGGERGETLATESTVERSION", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERLOGOUTFROM {
            get {
                return ResourceManager.GetString("SVNLOGGERLOGOUTFROM", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERREFRESHCALL {
            get {
                return ResourceManager.GetString("SVNLOGGERREFRESHCALL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERRENAMECALL {
            get {
                return ResourceManager.GetString("SVNLOGGERRENAMECALL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERREPOSITORY {
            get {
                return ResourceManager.GetString("SVNLOGGERREPOSITORY", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERUNDOCHECKOUT {
            get {
                return ResourceManager.GetString("SVNLOGGERUNDOCHECKOUT", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERURL {
            get {
                return ResourceManager.GetString("SVNLOGGERURL", resourceCulture);
            }
        }
        
        internal static string SVNLOGGERUSERNAME {
            get {
                return ResourceManager.GetString("SVNLOGGERUSERNAME", resourceCulture);
            }
        }
        
        internal static string SVNRENAMEFAILED {
            get {
                return ResourceManager.GetString("SVNRENAMEFAILED", resourceCulture);
            }
        }
        
        internal static string SVNUNDOCHECKOUTFAILED {
            get {
                return ResourceManager.GetString("SVNUNDOCHECKOUTFAILED", resourceCulture);
            }
        }
    }
}
