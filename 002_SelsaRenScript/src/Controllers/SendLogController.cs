using System;
using System.IO;
using SelsaRen.Script.UI.Forms;
using SelsaRen.Common.Compress.Zip;
using SelsaRen.Common.Logging.Controls;

namespace SelsaRen.Script.Controllers
{
    /// <summary>
    /// Command controller whose only substantive code packs every file of a log folder into a
    /// single zip archive in the logger's folder.
    /// </summary>
    class SendLogController : IController
    {

        #region Fields

        private readonly string m_key;

        #endregion

        #region Properties

        #endregion

        #region Methods

        ///<summary>
        ///Constructor for the controller class.
        ///</summary>
        public SendLogController(string key)
        {
            m_key = key;
        }

        public void Execute()
        {

        }

        public void Update()
        {

        }

        /// <summary>
        /// Method for zipping the client logs
        /// </summary>
        /// <param name="clientDir">Client logger directory</param>
        private static string ZipClientLogs(string clientDir)
        {
            ///Create .zip file             
            string outPathname = Path.Combine(SelsaRen.Common.Logging.Logger.LogFolder, "MelroLorLog.zip");
            // A leftover archive is removed first. If it is locked or access is denied, the error
            // is ignored and zipping still goes ahead.
            try
            {
                File.Delete(outPathname);
            }
            catch (IOException) { } //File used by another process
            catch (UnauthorizedAccessException) { }

            FileStream fsOut = new FileStream(outPathname, FileMode.OpenOrCreate, FileAccess.Write);
            ZipOutputStream zipStream = new ZipOutputStream(fsOut);
            zipStream.SetLevel(5);   //0-9, 9 being the highest level of compression

            //Save current directory so it can be restored once zipping is done
            string oldDir = Directory.GetCurrentDirectory();
            // Files are opened below by bare file name, so the process-wide current directory must
            // point at clientDir for the whole loop. It is put back after the archive is closed.
            Directory.SetCurrentDirectory(clientDir);
            foreach (string filename in Directory.GetFiles(clientDir))
            {
                // A file that is locked or not accessible is skipped, and the archive keeps the
                // others. A failure here never aborts the whole zip.
                try
                {
                    //Open stream for reading file. Allow reading/writing
                    FileStream fs = File.Open(Path.GetFileName(filename), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, (int)fs.Length);

                    // Entries use only the file name, so the archive is flat with no folder paths.
                    ZipEntry entry = new ZipEntry(Path.GetFileName(filename));
                    zipStream.PutNextEntry(entry);
                    zipStream.Write(buffer, 0, buffer.Length);
                    zipStream.CloseEntry();
                    fs.Close();
                }
                catch (IOException) { } //Is used by another process
                catch (UnauthorizedAccessException) { } //Used by another process and is not accessible
            }
            // Finish writes the archive's closing directory, so it must run before Close.
            zipStream.Finish();
            zipStream.Close();

            //Restore working directory
            Directory.SetCurrentDirectory(oldDir);

            return (outPathname);
        }

        #endregion
    }
}
