using System.IO;
using SelsaRen.Common.SourceControl.Helpers.Types;

namespace SelsaRen.Common.SourceControl.Helpers
{
    /// <summary>
    /// Local path helpers of the source control drivers.
    /// </summary>
    public static class PathHelper
    {
        /// <summary>
        /// The separator of local paths.
        /// </summary>
        public static readonly char LocalDelimiter = Path.DirectorySeparatorChar;

        /// <summary>
        /// Joins a local folder and a relative path; an empty relative path gives the folder.
        /// </summary>
        public static string Combine(string folder, string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
            {
                return folder;
            }
            return Path.Combine(folder ?? string.Empty, relativePath.TrimStart('/', '\\'));
        }

        /// <summary>
        /// Normalizes a local path as the flags say; null stays null.
        /// </summary>
        public static string Normalize(string path, PathNormalizeType type)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            if ((type & PathNormalizeType.ChangeToLong) != 0)
            {
                path = Path.GetFullPath(path);
            }
            if ((type & PathNormalizeType.UnifySlash) != 0)
            {
                path = path.Replace('\\', '/');
            }
            if ((type & PathNormalizeType.RemoveFinalSlash) != 0 && path.Length > 1)
            {
                string trimmed = path.TrimEnd('/', '\\');
                // "C:/" keeps its slash, as "C:" would mean the current folder of the drive.
                path = trimmed.EndsWith(":") ? trimmed + path[trimmed.Length] : (trimmed.Length == 0 ? path.Substring(0, 1) : trimmed);
            }
            return path;
        }
    }
}
