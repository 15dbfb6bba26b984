using System;
using System.IO;
using System.Collections.Generic;
using SelsaRen.Common.SourceControl;
using SelsaRen.Common.SourceControl.Classes;
using SelsaRen.Common.SourceControl.CLI;
using SelsaRen.Common.SourceControl.Exceptions;
using SelsaRen.Common.SourceControl.Helpers;
using SelsaRen.Common.SourceControl.Helpers.Types;
using SelsaRen.Common.SourceControl.Interfaces;
using SelsaRen.Common.SourceControl.Interfaces.Actions;
using SelsaRen.Common.SourceControl.Interfaces.Types;
using SelsaRen.Common.SourceControl.PathAnalyze;
using SelsaRen.Common.Util;

namespace SelsaRen.SourceControl.CLI
{
	/// <summary>
	/// Represents a folder in source control repository
	/// </summary>
	public class CLIControlFolder : CLIControlItem, ISourceControlFolder
	{
		#region //------------------------------------------------Fields - Private

        /// <summary>
        /// Explicit override of the local path set by SetLocalPath; while null or empty, LocalPath
        /// falls back to GetLocalPath().
        /// </summary>
        private string m_localPath;
		#endregion //------------------------------------------------Fields - Private

		#region //------------------------------------------------Constructors - Internal

		/// <summary>
		/// Internal constructor
		/// </summary>
		internal CLIControlFolder( string item, SourceControlImplementor implementor, ISourceControlFolder parent ) : base( item, implementor, parent )
		{
		}
		#endregion //------------------------------------------------Constructors - Internal

		#region Methods - Public
		/// <summary>
		/// Refreshes object current state
		/// </summary>
		/// <param name="isSmartUpdate"></param>
		public override void Refresh( bool isSmartUpdate )
		{
			// Base state is refreshed first so the child list below is rebuilt against the updated
			// folder state.
			base.Refresh( isSmartUpdate );

			if ( isSmartUpdate )
			{
				// First smart refresh builds the list; later ones merge into the existing list so
				// item instances held elsewhere stay the same objects.
				if ( m_items == null )
				{
					m_items = LoadItems( true );
				}
				else
				{
					SyncronizeItems( m_items, LoadItems( true ) );
				}
			}
		}
		/// <summary>
		/// Reset the object
		/// </summary>
		public override void Invalidate()
		{
			if ( m_items != null )
			{
				// Children are marked obsolete before the list is dropped, so references still
				// held to them can no longer be used as live items.
				foreach ( CLIControlItem item in m_items )
				{
					item.Obsolete();
				}

				// Dropping the list makes the next Items access load it again.
				m_items = null;
			}

			base.Invalidate();
		}

		#region ISourceControlFolder members
		/// <summary>
		/// Locks item and get the local version.
		/// </summary>
		/// <param name="setLock">Lock the item or not</param>
		/// <param name="recursive">Also check out all child items</param>
		/// <param name="comment">Comment</param>
		/// <param name="overwrite">Overwrite local items, if exists</param>
		/// <returns></returns>
		public ISourceControlResponse CheckOut(bool setLock, bool recursive, string comment, bool overwrite)
		{
            SourceControlResponse response = new SourceControlResponse();

			try
			{
                // The repository folder is mirrored into the local folder; without overwrite,
                // local files are kept. The setLock and recursive arguments do not change what is
                // copied.
                GetLatestFromPath(Item, LocalPath, overwrite);
            }
			catch ( Exception ex )
			{
                response.AddError( Properties.Resources.SVNCHECKOUTFAILED, ex.GetExceptionInfo() );
			}
			finally
			{
				// Runs in finally so check-out state is refreshed even after a failed copy; the
				// last argument records whether the copy succeeded.
				RefreshAfterCheckOutFolder( setLock, recursive, comment, !response.IsError );
			}

			return response;
		}

		/// <summary>
		/// Gets latest version of a given item
		/// </summary>
		/// <param name="recursive">Get child items too</param>
		/// <param name="overwrite">Overwrite local items, if exists</param>
		/// <returns>Latest version of this ISourceControlItem</returns>
		public ISourceControlResponse Get(bool recursive, bool overwrite)
		{
            ISourceControlResponse response = new SourceControlResponse();

            // The configured get-latest command runs first; a non-empty return value is treated as
            // its error text.
            string errorMessage = RunCliGetLatestCommand();
            if (!String.IsNullOrEmpty(errorMessage))
            {
                response.AddError(errorMessage);
                // On a command failure nothing is copied and the local folder stays as it was.
                return response;
            }

			// Only after a successful command is the repository folder copied locally, without
			// locking.
			return CheckOut( false, recursive, null, overwrite );
		}
		
		/// <summary>
		/// Undo a previously executed ISourceControlItem.CheckOut action
		/// </summary>
		/// <param name="action">Describes the action should be done with local copy after undo checkout action</param>
		/// <param name="recursive">Also undo all child items</param>
		/// <returns>Object contains all errors reported by executing the action</returns>
		public ISourceControlResponse UndoCheckOut(SourceControlUndoCheckoutAction action, bool recursive)
		{
            SourceControlResponse response = new SourceControlResponse();

			try
			{
				// Validation failure is reported through the response, and the local folder is
				// then left in place.
				ValidUndoCheckOutFolder( recursive, null );

				if ( action == SourceControlUndoCheckoutAction.Delete &&
                    Directory.Exists( LocalPath ) )
				{

					// Removes the whole local folder tree, including files that were never in the
					// repository.
					Directory.Delete( LocalPath, true );
				}
			}
			catch ( Exception ex )
			{
                response.AddError( Properties.Resources.SVNUNDOCHECKOUTFAILED, ex.GetExceptionInfo() );
			}
			finally
			{
				// Undo state is refreshed whether or not validation and deletion succeeded.
				RefreshAfterUndoCheckoutFolder( recursive, !response.IsError );
			}

			return response;
		}

		/// <summary>
		/// Unlock the item and stores the checked out local copy to database
		/// </summary>
		/// <param name="keepLock">Keeps the lock</param>
		/// <param name="recursive">Also check in all child items</param>
		/// <param name="comment">Comment</param>
		/// <returns>Object contains all errors reported by executing the action</returns>
		public ISourceControlResponse CheckIn( bool keepLock, bool recursive, string comment )
		{
            SourceControlResponse response = new SourceControlResponse();

            try
            {
                // Check-in only validates and refreshes state; no files are copied back to the
                // repository folder here.
                ValidCheckInFolder(recursive, false, false);
            }
            catch (Exception ex)
            {
                response.AddError(Properties.Resources.SVNCHECKINFAILED, ex.GetExceptionInfo());
            }
            finally
            {
                RefreshAfterCheckInFolder(keepLock, recursive, !response.IsError);
            }

            return response;
		}

        /// <summary>
        /// Gets the latest version of the folder and all subsequent objects.
        /// </summary>
        /// <param name="localPath">Local path of the retrieved version of the ISourceControlFile.</param>
        /// <param name="recursive">Recursive , only is only applicable when GetLatestVersion() is invoked on ISourceControlFolder</param>
        /// <param name="overwrite">Recursive , only is only applicable when GetLatestVersion() is invoked on ISourceControlFolder</param>
        /// <returns>OpenResponse</returns>
        public ISourceControlResponse GetLatestVersion(string localPath, bool recursive, bool overwrite)
        {
            ISourceControlResponse response = new SourceControlResponse();

            // Same flow as Get; the recursive argument is not used, and the copy goes to
            // localPath, or to LocalPath when localPath is empty or the same folder.
            string errorMessage = RunCliGetLatestCommand();
            if (!String.IsNullOrEmpty(errorMessage))
            {
                response.AddError(errorMessage);
                return response;
            }

            if (String.IsNullOrEmpty(localPath) || StringHelper.CompareIgnoreCase(PathHelper.Normalize(localPath, PathNormalizeType.UnifySlash | PathNormalizeType.ChangeToLong | PathNormalizeType.RemoveFinalSlash), LocalPath) == true)
            {
                return CheckOut( false, true, string.Empty, overwrite );
            }

            try
            {
                GetLatestFromPath(Item, localPath, overwrite);
            }
            catch (Exception ex)
            {
                response.AddError(Properties.Resources.SVNCHECKOUTFAILED, ex.GetExceptionInfo());
            }
            return response;
        }

		/// <summary>
		/// Creates a new folder
		/// </summary>
		/// <param name="name">Name of the added item</param>
		/// <param name="addedFolder">Added object or null</param>
		/// <returns>OpenResponse</returns>
		public ISourceControlResponse CreateFolder(string name, out ISourceControlFolder addedFolder)
		{
			addedFolder = null;
            SourceControlResponse response = new SourceControlResponse();

            if (response.IsError == false)
            {
                ISourceControlFolder f = this;
                // mark items as not loaded from db, to do so while add was already done
                f.Items = null;

                // Only the last path segment of name is used to match a child, and the match
                // ignores case; addedFolder stays null when nothing matches.
                DirectoryInfo folder = new DirectoryInfo(name);
                foreach (ISourceControlItem item in f.Items)
                {
                    if (StringHelper.CompareIgnoreCase(folder.Name, item.Name) == true)
                    {
                        addedFolder = item as ISourceControlFolder;
                        break;
                    }
                }
            }

            return response;
		}

		/// <summary>
		/// Adds a new folder to the repository
		/// </summary>
		/// <param name="localPath">Path where needs to be added</param>
		/// <param name="comment">Comment</param>
		/// <returns>Add response</returns>
		public ISourceControlResponse AddFolder(string localPath, string comment)
		{
            SourceControlResponse response = new SourceControlResponse();
            UpdatedFolderInfo info = null;

            try
			{
                // Validation runs before the copy, so an invalid path never reaches the repository
                // folder.
                ValidAddFolder(localPath);
                // Copies the whole tree of localPath into this folder's local path, without
                // overwriting existing files.
                CopyPath(localPath, LocalPath, true);
            }
			catch ( Exception ex )
			{
                response.AddError( Properties.Resources.SVNADDFOLDERFAILED, ex.GetExceptionInfo() );
			}
			finally
			{
                // Built in finally so the add refresh runs on failure too; success is passed as a
                // flag.
                info = new UpdatedFolderInfo(this);
                info.AddItem(localPath, localPath);

				RefreshAfterAddItems( new UpdatedFolderInfo[] { info }, !response.IsError);
			}

			return response;
		}
		/// <summary>
		/// Function does not used in this source control provider
		/// </summary>
		ISourceControlResponse ISourceControlFolder.AddFolder(string localPath, string comment, out ISourceControlFolder addedFolder)
		{
			// The explicit interface overload goes to the base implementation and does not use the
			// copy logic above.
			return base.AddFolder(localPath, comment, out addedFolder);
		}

		/// <summary>
		/// Adds a file to the repository
		/// </summary>
		/// <param name="localPath">Path to file</param>
		/// <param name="comment">Comment</param>
		/// <returns>OpenResponse</returns>
		public ISourceControlResponse AddFile( string localPath, string comment )
		{
			return InnerAddFiles( new string[] { localPath }, comment );
		}
		/// <summary>
		/// Function does not use in this source control provider
		/// </summary>
		ISourceControlResponse ISourceControlFolder.AddFile(string localPath, string comment, out ISourceControlFile addedFile)
		{
			return base.AddFile(localPath, comment, out addedFile);
		}

		/// <summary>
		/// A collection of files
		/// </summary>
		/// <param name="filesPaths">File paths</param>
		/// <param name="comment">Comment</param>
		/// <returns>Add response</returns>
        public ISourceControlResponse AddFiles(IEnumerable<string> filesPaths, string comment)
		{
            List<string> filePaths;
            // Invalid paths are filtered out and reported here; only the remaining paths go on to
            // be added.
            ISourceControlResponse response = SourceControlHelper.CheckAddingFiles(filesPaths, LocalPath, out filePaths, false);

            // Messages from both the filtering and the add are merged into one response.
            response.Join(InnerAddFiles(filePaths, comment));
            return response;
        }
		/// <summary>
		/// Deletes this file/items from the repository
		/// </summary>
		/// <param name="comment">Comment</param>
		/// <returns>Operation response</returns>
		public ISourceControlResponse Delete(string comment)
		{
            SourceControlResponse response = new SourceControlResponse();

            try
            {
                ValidDeleteFolder();

                // Delete(true, comment) is the base overload; it is reached only if
                // ValidDeleteFolder succeeds.
                response.Join(Delete(true, comment));
            }
            catch (Exception ex)
            {
                response.AddError(Properties.Resources.SVNDELETEFAILED, ex.GetExceptionInfo());
            }
            return response;
		}
		
		/// <summary>
		/// Cleans items in folder.
		/// </summary>
		/// <param name="comment">Comment</param>
		public ISourceControlResponse Clean(string comment )
		{
            SourceControlResponse response = new SourceControlResponse();

            try
            {
                ValidCleanFolder();

                // A snapshot of the children is taken so later deletions do not change the
                // collection being read.
                CLIControlItem[] items = new CLIControlItem[Items.Count];

                Items.CopyTo(items, 0);

                List<string> toDelete = new List<string>( );
                List<Uri> uriToDelete = new List<Uri>( );

                // Both delete lists start empty and nothing fills them, so neither Delete call
                // runs; only validation and the refresh take effect.
                if ( toDelete.Count > 0 )
                {
                    Delete<string>( toDelete, comment );
                }

                if ( uriToDelete.Count > 0 )
                {
                    Delete<Uri>( uriToDelete, comment );
                }
            }
            catch (Exception ex)
            {
                response.AddError(Properties.Resources.SVNCLEANFAILED, ex.GetExceptionInfo());
            }
            finally
            {
                RefreshAfterCleanFolder(!response.IsError);
            }

            return response;
		}

		/// <summary>
		/// Finds an item
		/// </summary>
		/// <param name="path">Path to item</param>
		/// <returns>ISourceControlItem</returns>
		public ISourceControlItem Find(string path)
		{
            // Path lookup is made against the repository path, not the local path.
            return SourceControlHelper.Find(path, RepositoryPath, Items);
		}
		/// <summary>
		/// Sets local path of repository item
		/// </summary>
		/// <param name="localPath">local path</param>
		/// <param name="recursive">reccursive option</param>
		public void SetLocalPath(string localPath, bool recursive)
		{
            // Normalizing here means LocalPath comparisons elsewhere see forward slashes in long
            // form with no trailing slash, for example "C:/Work/db/".
            string normalizedLocalPath = PathHelper.Normalize(localPath, PathNormalizeType.UnifySlash | PathNormalizeType.ChangeToLong | PathNormalizeType.RemoveFinalSlash);
            // The recursive flag is ignored; child folders keep their own local paths.
            m_localPath = normalizedLocalPath;
		}

        /// <summary>
        /// This function does not supported on this source control provider
        /// </summary>
        public ISourceControlResponse DeleteProject()
        {
            SourceControlResponse response = new SourceControlResponse();
            // Reports success even though nothing is deleted.
            response.AddSuccess("TeamProject folder deleted");
            return response;
        }

		#endregion
		#endregion

		#region //------------------------------------------------Properties - Public
		/// <summary> 
		/// Gets full local path of all items
		/// </summary>
		public string LocalPath
		{
			get
			{
                if (String.IsNullOrEmpty(m_localPath))
                {
                    return GetLocalPath();
                }
                return m_localPath;
			}		

		}

		/// <summary>
		/// Gets items collection
		/// </summary>
		public ISourceControlItemList Items
		{
			// Touching Items triggers loading, so any read of it may reach the file system.
			get
			{
				// makes list to load
				LoadItems();

				return m_items;
			}
			set
			{
				SetItems( (SourceControlItemList )value );
			}
		}

		/// <summary>
		/// Gets or sets whether item childs need to be refreshed recursive or not
		/// </summary>
		public bool LoadItemsRecursive
		{
			get
			{
				return m_isLoadItemsRecursive;
			}
			set
			{
				m_isLoadItemsRecursive = value;
			}
		}

		/// <summary>
		/// Gets current locking status
		/// </summary>
		/// <param name="needRefresh">needRefresh</param>
		/// <returns>SourceControlLockStatus</returns>
		public override SourceControlLockStatus GetLockStatus( bool needRefresh )
		{
			CheckObsoleteStatus();

			if ( needRefresh == true )
			{
				Refresh( true );
			}

			SourceControlLockStatus fileSystemRole = SourceControlLockStatus.None;
			// Reading Items can load the child list; each child is asked again with the same
			// refresh flag.
			foreach ( CLIControlItem item in Items )
			{
				// The flags are OR-ed together, so one child locked in each role gives Both.
				fileSystemRole = fileSystemRole | item.GetLockStatus( needRefresh );                
				// Both is the highest combined value, so the loop can stop early.
				if ( fileSystemRole == SourceControlLockStatus.Both )
				{
					// We can not got better result, to break it;
					break;
				}
			}
			return fileSystemRole;
		}

		#endregion //------------------------------------------------Properties - Public

		#region //------------------------------------------------Methods - Protected

		/// <summary>
		/// Gets a new list environment
		/// </summary>
		/// <returns></returns>
		protected override SourceControlItemList GetListInstance()
		{
			// The list constructor loads its items right away using this folder's
			// LoadItemsRecursive setting.
			return new CLIControlItemList( this );
		}

		#endregion //------------------------------------------------Methods - Protected

		#region //------------------------------------------------Methods - Private

		/// <summary>
		/// Logic for adding new files to this folder
		/// </summary>
		/// <param name="localPaths">List with file paths</param>
		/// <param name="comment">Comment</param>
		/// <returns>Add response</returns>
        private ISourceControlResponse InnerAddFiles(IEnumerable<string> localPaths, string comment)
		{
            SourceControlResponse response = new SourceControlResponse();
            List<UpdatedFolderInfo> updateFolders = new List<UpdatedFolderInfo>();
			
			try
			{
				// The sequence is read into a list just to count it; an empty input gives only a
				// warning and triggers no refresh.
				int itemCount = new List<string>( localPaths ).Count;
				if ( itemCount <= 0 )
				{
					response.AddWarning( Properties.Resources.SVNADDFILESFAILED, Properties.Resources.SVNEMPTYLOCALPATHSLIST );
					return response;
				}

				// validate folder
                base.ValidActivationAndNotObsolete();

                List<string> localPathList = new List<string>( localPaths );

                // Paths that fail validation are taken out of localPathList, with errors added to
                // the response.
                response.Join(FilterAddingFiles( localPathList ));

                List<string> resultLocalPaths = new List<string>();

                foreach ( string localPath in localPathList)
                {
                    // A path equal to or under LocalPath is treated as already inside the folder
                    // and is not copied.
                    if (!IsSameOrInsidePath(localPath, LocalPath))
                    {
                        // Files outside the folder are copied in first; the recorded path then
                        // points to the copy.
                        CopyPath(localPath, LocalPath, false);
                        // Example: "D:/in/a.sql" with LocalPath "C:/w" is recorded as
                        // "C:/w/a.sql". GetNameForPath returns an empty name if the source no
                        // longer exists.
                        resultLocalPaths.Add(Path.Combine(LocalPath, GetNameForPath(localPath)));
                    }
                    else
                    {
                        resultLocalPaths.Add(localPath);
                    }
                }

				// Collecting UpdatedFolderInfo
				updateFolders.Add( new UpdatedFolderInfo( this ) );
			}
			catch(Exception ex)
			{
                response.AddError(Properties.Resources.SVNADDFILESFAILED, ex.GetExceptionInfo());
			}
			finally
			{
                // Refresh counts as a success only if the try block got past the copy loop,
                // because that is when updateFolders gets its entry.
                RefreshAfterAddItems( updateFolders, ( updateFolders.Count > 0 ) );
			}

			return response;
		}

		/// <summary>
		/// Filter file paths for adding to folder. Incorrect items will be deleted
		/// </summary>
		/// <param name="localPaths">List with file paths</param>
		/// <returns>Collection which contains warnings</returns>
        private SourceControlResponse FilterAddingFiles(IList<string> localPaths)
		{
            SourceControlResponse result = new SourceControlResponse();
			// The index advances only on success; on failure the element is removed, so the next
			// element takes the same index.
			for ( int index = 0; index < localPaths.Count; )
			{
				try
				{
					string localPath = localPaths[ index ];
					ValidAddFile( localPath );

					++index;
				}
				catch( FileSystemException ex )
				{
					// Only FileSystemException is caught here; any other exception stops the loop
					// and goes to the caller.
					localPaths.RemoveAt( index );
                    result.AddError(Properties.Resources.SVNADDFILEFAILED, ex.GetExceptionInfo());
				}
			}
			
            return result;
		}

		/// <summary>
		/// Gets success response when CheckOut in no overwrite mode
		/// </summary>
		/// <param name="localPath">Local path</param>
		/// <param name="recursive">Recursive</param>
		/// <returns>Response with messages</returns>
		private ISourceControlResponse GetResponseForGetFolderWithOutOverwrite(string localPath, bool recursive)
		{
            SourceControlResponse response = new SourceControlResponse();
            GetResponseForGetFolderWithOutOverwrite( this, localPath, recursive, ref response );

			return response;
		}

		/// <summary>
		/// Gets success response when CheckOut in no overwrite mode
		/// </summary>
		/// <param name="folder">Source control folder</param>
		/// <param name="localPath">Local path</param>
		/// <param name="recursive">Recursive</param>
		/// <param name="response">Output messages</param>
        private static void GetResponseForGetFolderWithOutOverwrite( ISourceControlFolder folder, string localPath, bool recursive, ref SourceControlResponse response )
		{
			foreach ( ISourceControlItem item in folder.Items )
			{
				string itemLocalPath = PathHelper.Combine( localPath, item.Name );

                // Recursion reports existing local items only for files or leaf folders;
                // subfolders are walked rather than reported.
                if ( item is CLIControlFolder && recursive != false)
				{
                    GetResponseForGetFolderWithOutOverwrite( ( item as CLIControlFolder ), itemLocalPath, true, ref response );
				}
                else if (File.Exists(itemLocalPath) || Directory.Exists(itemLocalPath))
				{
					response.AddError( Properties.Resources.SVNFILEEXISTS, itemLocalPath );
				}
			}
		}

        private void CopyPath(string sourcePath, string destinationPath, bool recursive)
        {
            // A source inside the destination is skipped, which prevents copying a folder into
            // itself forever.
            if (IsSameOrInsidePath(sourcePath, destinationPath))
            {
                return;
            }
            /// Copy directory
            if (Directory.Exists(sourcePath))
            {
                if (!Directory.Exists(destinationPath))
                {
                    // Creates the whole destination path, including any missing parent folders.
                    Directory.CreateDirectory(destinationPath);
                }

                DirectoryInfo sourceDirectory = new DirectoryInfo(sourcePath);
                /// Copy all files
                FileInfo[] sourceFiles = sourceDirectory.GetFiles();
                foreach (FileInfo file in sourceFiles)
                {
                    // No overwrite here, so an existing file at the target throws and stops the
                    // copy part-way.
                    file.CopyTo(Path.Combine(destinationPath, file.Name));
                }
                /// Copy all subdirectories
                if (recursive)
                {
                    DirectoryInfo[] subDirectories = sourceDirectory.GetDirectories();
                    foreach (DirectoryInfo directory in subDirectories)
                    {
                        // Subfolder paths are built with a backslash, so mixed separators can
                        // follow the forward slashes set by normalization.
                        CopyPath(directory.FullName, destinationPath + "\\" + directory.Name, recursive);
                    }
                }
            }
            /// Copy one file
            else if (File.Exists(sourcePath))
            {
                FileInfo fileInfo = new FileInfo(sourcePath);
                // If the destination is an existing folder the file goes inside it; otherwise the
                // destination is used as the target file path.
                string targetPath = Directory.Exists(destinationPath) ? Path.Combine(destinationPath, fileInfo.Name) : destinationPath;
                fileInfo.CopyTo(targetPath, true);
            }
        }

        private void GetLatestFromPath(string sourcePath, string destinationPath, bool overwrite)
        {
            // Same containment test as CopyPath; it also stops syncing a folder into itself.
            if (IsSameOrInsidePath(sourcePath, destinationPath))
            {
                return;
            }
            /// Copy directory with overwrite
            if (Directory.Exists(sourcePath))
            {
                if (!Directory.Exists(destinationPath))
                {
                    Directory.CreateDirectory(destinationPath);
                }

                DirectoryInfo sourceDirectory = new DirectoryInfo(sourcePath);
                /// Copy all files to the new location with overwrite
                FileInfo[] sourceFiles = sourceDirectory.GetFiles();
                /// Delete destination folder duplicated files
                DirectoryInfo destinationDirectory = new DirectoryInfo(destinationPath);
                // With overwrite, destination files that have no counterpart in the source are
                // deleted first, so the folder mirrors the source.
                FileInfo[] destinationFiles = destinationDirectory.GetFiles();
                foreach (FileInfo destinationFile in destinationFiles)
                {
                    if (overwrite && !File.Exists(sourcePath + "\\" + destinationFile.Name))
                    {
                        destinationFile.Delete();
                    }
                }
                foreach (FileInfo sourceFile in sourceFiles)
                {
                    string destinationFilePatch = destinationPath + "\\" + sourceFile.Name;
                    /// Delete duplicated files in destination folder
                    if (File.Exists(destinationFilePatch))
                    {
                        FileInfo destinationFile = new FileInfo(destinationFilePatch);
                        // A file is overwritten only with overwrite and when the source is newer, so
                        // local edits with a later timestamp are kept.
                        if (overwrite && sourceFile.LastWriteTime > destinationFile.LastWriteTime)
                        {
                            sourceFile.CopyTo(destinationFilePatch, true);
                        }
                    }
                    else
                    {
                        sourceFile.CopyTo(destinationFilePatch);
                    }
                }
                /// Copy all subdirectories
                DirectoryInfo[] sourceSubDirectories = sourceDirectory.GetDirectories();
                foreach (DirectoryInfo directory in sourceSubDirectories)
                {
                    // Subfolders whose names start with "." are skipped. Destination-only
                    // subfolders are never removed.
                    if (!directory.Name.StartsWith("."))
                    {
                        this.GetLatestFromPath(directory.FullName, destinationPath + "\\" + directory.Name, overwrite);
                    }
                }
            }
            /// Copy one file
            else if (File.Exists(sourcePath))
            {
                FileInfo fileInfo = new FileInfo(sourcePath);
                // Single file: the destination must be a file path, because the copy goes to it
                // directly.
                fileInfo.CopyTo(destinationPath, true);
            }
        }
        private void DeletePathFilesAndSubdirectories(string targetPath)
        {
            /// Delete directory
            if (Directory.Exists(targetPath))
            {
                DirectoryInfo sourceDirectory = new DirectoryInfo(targetPath);
                /// Delete all files
                FileInfo[] targetFiles = sourceDirectory.GetFiles();
                foreach (FileInfo file in targetFiles)
                {
                    // Only the contents are removed; the target folder itself stays.
                    File.Delete(file.FullName);
                }
                /// Delete all subdirectories
                DirectoryInfo[] subDirectories = sourceDirectory.GetDirectories();
                foreach (DirectoryInfo directory in subDirectories)
                {
                    Directory.Delete(directory.FullName, true);
                }
            }
        }
        private static string GetNameForPath(string path)
        {
            if (Directory.Exists(path))
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                return dir.Name;
            }
            else
                if (File.Exists(path))
                {
                    FileInfo file = new FileInfo(path);
                    return file.Name;
                }
            // Neither a folder nor a file: an empty name is returned, and combining it with a
            // folder path gives back the folder path.
            return String.Empty;
        }
        private static bool IsSameOrInsidePath(string path, string root)
        {
            string p = path.Replace('\\', '/');
            string r = root.Replace('\\', '/').TrimEnd('/');
            return p.Equals(r, StringComparison.OrdinalIgnoreCase) || p.StartsWith(r + "/", StringComparison.OrdinalIgnoreCase);
        }
        private string FormatItemPath(string path)
        {
            // Keeps the last two '/' segments. Example: "a/b/c.sql" gives "b/c.sql"; a path with
            // no '/' is returned unchanged.
            string[] pathParts = path.Split(new char[] { '/' });
            string result = String.Empty;

            if (pathParts.Length > 1)
            {
                result = pathParts[pathParts.Length - 2] + '/' + pathParts[pathParts.Length - 1];
            }
            else
            {
                result = path;
            }
            return result;
        }

        private string RunCliGetLatestCommand()
        {
            // Builds the command from the configured GetLatest template with no extra arguments;
            // it then runs against the repository item path.
            string commandFormat = CommandLineHelper.GetCommand(CliCommands.GetLatest, null, null);
            return CommandLineHelper.RunCommand(commandFormat, Item);
        }

		#endregion //------------------------------------------------Methods - Private

	}
}
