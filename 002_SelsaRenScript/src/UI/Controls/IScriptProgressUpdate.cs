/*
 * Progress sink that is also a window handle; SetProgress passes -1 when progress is omitted.
 */
using SelsaRen.Common.UI.Controls;

namespace SelsaRen.Script.UI.Controls
{
    public interface IScriptProgressUpdate : IProgressUpdate, System.Windows.Forms.IWin32Window
    {
        void SetProgress(string text, int progress = -1);
    }
}
