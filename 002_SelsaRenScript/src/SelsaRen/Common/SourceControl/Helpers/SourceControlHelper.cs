using System;
using System.Collections.Generic;
using System.IO;
using SelsaRen.Common.SourceControl.Interfaces;

namespace SelsaRen.Common.SourceControl.Helpers
{
    /// <summary>
    /// Helpers shared by the source control drivers' items.
    /// </summary>
    public static class SourceControlHelper
    {
        /// <summary>
        /// Whether an item is the root of its repository (it has no parent).
        /// </summary>
        public static bool IsRoot(ISourceControlItem item)
        {
            return item.Parent == null;
        }

        /// <summary>
        /// Finds an item by repository path among items and, through their folders, their children.
        /// A path without the "$" root is taken as relative to repositoryPath. Case is ignored.
        /// </summary>
        public static ISourceControlItem Find(string path, string repositoryPath, ISourceControlItemList items)
        {
            if (string.IsNullOrEmpty(path) || items == null)
            {
                return null;
            }
            string fullPath = path.Replace('\\', '/').TrimEnd('/');
            if (!fullPath.StartsWith("$"))
            {
                fullPath = repositoryPath.TrimEnd('/') + "/" + fullPath.TrimStart('/');
            }
            foreach (ISourceControlItem item in items)
            {
                string itemPath = item.RepositoryPath.TrimEnd('/');
                if (string.Equals(itemPath, fullPath, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
                ISourceControlFolder folder = item as ISourceControlFolder;
                if (folder != null && fullPath.StartsWith(itemPath + "/", StringComparison.OrdinalIgnoreCase))
                {
                    return Find(fullPath, itemPath, folder.Items);
                }
            }
            return null;
        }

        /// <summary>
        /// Sorts out the files that can be added: a missing file is reported as an error and left
        /// out; with insideOnly, so is a file outside localPath.
        /// </summary>
        public static ISourceControlResponse CheckAddingFiles(IEnumerable<string> filesPaths, string localPath, out List<string> filePaths, bool insideOnly)
        {
            SourceControlResponse response = new SourceControlResponse();
            filePaths = new List<string>();
            string folder = Path.GetFullPath(localPath).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            foreach (string filePath in filesPaths)
            {
                if (!File.Exists(filePath))
                {
                    response.AddError("The file '{0}' does not exist.", filePath);
                }
                else if (insideOnly && !Path.GetFullPath(filePath).StartsWith(folder, StringComparison.OrdinalIgnoreCase))
                {
                    response.AddError("The file '{0}' is not in the folder '{1}'.", filePath, localPath);
                }
                else
                {
                    filePaths.Add(filePath);
                }
            }
            return response;
        }
    }
}
