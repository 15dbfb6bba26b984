namespace SelsaRen.Common.Editor
{
    /// <summary>
    /// Defaults of the editor options.
    /// </summary>
    public static class AxEditors
    {
        /// <summary>External editor used when the user names none.</summary>
        public const string DefaultOtherEditorString = "notepad.exe";

        /// <summary>Arguments of the default external editor (%FilePath% is the script).</summary>
        public const string DefaultOtherEditorArgsString = "%FilePath%";
    }
}
