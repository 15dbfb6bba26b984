// Stand-in for the DevExpress WinForms suite (not served by any registry): written for this project, called members only.
// The program imports these namespaces without using a type from them; a namespace exists in an assembly
// only through a type, so each holds one internal marker.

namespace DevExpress.XtraEditors.DXErrorProvider { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Container { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.Base { internal static class NamespaceMarker { } }
namespace DevExpress.XtraVerticalGrid.Rows { internal static class NamespaceMarker { } }
namespace DevExpress.XtraDialogs { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Editors { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Blending { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Text { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Extensions { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Controls { internal static class NamespaceMarker { } }

namespace DevExpress.XtraGrid
{
    /// <summary>Result of comparing two rows.</summary>
    public enum CompareResult { Less = -1, Equal = 0, Greater = 1 }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>A check state changed.</summary>
    public class CheckedChangedEventArgs : System.EventArgs
    {
        public CheckedChangedEventArgs(bool isChecked)
        {
            Checked = isChecked;
        }

        public bool Checked { get; private set; }
    }
}
namespace DevExpress.Skins.Info { internal static class NamespaceMarker { } }
