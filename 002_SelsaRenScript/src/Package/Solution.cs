/*
 * Generates a C# package project from templates embedded in the assembly and can compile it into a
 * Windows executable. Save reads each template by resource name and replaces its {%#...%}
 * placeholders with project and application options. It then writes a solution file and a project
 * folder holding the .csproj, .com, .dat, manifest, source and .resx files. When IsProject is
 * false, the output goes to a temporary folder under local application data, and Save records the
 * written sources and converted .resources files in lists that Compile passes to the compiler.
 * Save must therefore run before Compile on the same instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using SelsaRen.Common.Misc;
using SelsaRen.Script.CoreProject;
using SelsaRen.Script.Enums;
using SelsaRen.Script.Properties;

namespace SelsaRen.Script.Package
{
    /// <summary>
    /// Holds the paths that Save records (.dat, .com, manifest, source and resource lists), which
    /// Compile then reads.
    /// </summary>
    public class Solution
    {
        /// <summary>
        /// Prefix of every embedded resource name; ExtractFromResources and ExtractCom join it to
        /// the template name with a dot.
        /// </summary>
        private const string RS_NAMESPACE = "SelsaRen.Script.Resource";
        private const string RS_SOLUTION = "solution_sln";
        private const string RS_PROJECT = "project_csproj";
        private const string RS_MANIFEST = "app_exe_manifest";
        private const string RSCLI = "cli_com";
        private const string RSDAT = "script_dat";

        /// <summary>
        /// Template names use underscores in place of dots, so replacing "_" with "." gives the
        /// output file name, e.g. AssemblyInfo_cs becomes AssemblyInfo.cs.
        /// </summary>
        private const string RSFILE1 = "AssemblyInfo_cs";
        private const string RSFILE2 = "DatabaseInfo_cs";
        private const string RSFILE4 = "PackageOptions_cs";
        private const string RSFILE5 = "PackageOptions_resx";
        private const string RSFILE8 = "About_cs";
        private const string RSFILE9 = "About_resx";
        private const string MAIN_FORM_FILE = "Main_cs";
        private const string MAIN_FORM_RESX_FILE = "Main_resx";
        private const string METRO_MESSAGE_BOX_FILE ="MetroMessages_cs";
        private const string METRO_MESSAGE_BOX_RESX_FILE = "MetroMessages_resx";
        private const string METRO_PROGRESS_BAR = "MetroProgressBar_cs";
        private const string METRO_PROGRESS_BAR_RESX = "MetroProgressBar_resx";
        private const string RSFILE12 = "OutputHelper_cs";
        private const string RSFILE13 = "ProgressDialog_cs";
        private const string RSFILE14 = "ProgressDialog_resx";
        private const string RSFILE15 = "ProgressEventArgs_cs";
        private const string RSRESOURCEHELPER = "Options_cs";
        private const string RSFILE17 = "ScriptExecutor_cs";
        private const string RSFILE18 = "Startup_cs";
        private const string RSFILE19 = "SqlBatchParserEx_cs";
        private const string RSFILE20 = "ErrorList_cs";
        private const string RSFILE21 = "ErrorList_resx";

        private const string RS_RESOURCES_RESX = "Resources_resx";
        private const string RS_RESOURCES_CODE = "Resources_Designer_cs";

        /// <summary>
        /// Inserted at {%#ISZIPUSING%} in each source template only when NetCompression is on,
        /// together with the compressed-script code.
        /// </summary>
        private const string ZIPUSING = "using System.IO.Compression;\r\nusing System.Windows.Forms;";

        /// <summary>
        /// The text before the last dot, "SelsaRen.Package", is used as the namespace of the
        /// generated code and project.
        /// </summary>
        private const string MAIN_CLASS = "SelsaRen.Package.Startup";

        private readonly Mode m_projectMode;
        /// <summary>
        /// Filled by Save only in temporary (non-project) mode; Compile hands this list to the
        /// compiler.
        /// </summary>
        private readonly List<string> m_sourceFiles = new List<string>();
        /// <summary>
        /// Entries have the "file,logical name" form built by CreateResourceFile.
        /// </summary>
        private readonly List<string> m_resourceFiles = new List<string>();

        private string m_name = "SQLPackage";
        /// <summary>
        /// Read once when the instance is created; Save falls back to "." if it is later set to an
        /// empty string.
        /// </summary>
        private string m_path = Environment.CurrentDirectory;
        private string m_pathSql = String.Empty;
        private bool m_isProject = true;
        
        /// <summary>
        /// Set by Save. These stay empty until then, so if Save never ran, Compile's File.Exists
        /// checks skip the copies.
        /// </summary>
        private string m_datFile = string.Empty;
        private string m_manifestFile = string.Empty;
        private string m_comFile = string.Empty;

        /// <summary>
        /// Decides whether Compile copies a side file next to the executable. CSharp output always
        /// copies, NETExecutable follows the given option flag, and TSQL, VBScript or any other
        /// type never copies.
        /// </summary>
        private Func<OutputType, bool, bool> m_shouldCopyFile = (outputType, option) =>
        {
            switch (outputType)
            {
                case OutputType.TSQL:
                case OutputType.VBScript:
                    return false;
                case OutputType.CSharp:
                    return true;
                case OutputType.NETExecutable:
                        
                    return option;
                default:
                    return false;
            }
        };


        /// <summary>
        /// Path is not set here and keeps its default, the current directory, until it is changed
        /// through the property.
        /// </summary>
        public Solution(Mode mode, string name, string pathSql, bool isProject)
        {
            m_projectMode = mode;
            m_name = name;
            m_pathSql = pathSql;
            m_isProject = isProject;
        }

        #region Properties

        internal string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        
        internal string Path
        {
            get { return m_path; }
            set { m_path = value; }
        }
        
        internal string PathSql
        {
            get { return m_pathSql; }
            set { m_pathSql = value; }
        }

        internal bool IsProject
        {
            get { return (m_isProject); }
            set { m_isProject = value; }
        }

        /// <summary>
        /// Built on every access. For example, product name "X Y" with major version 3 gives
        /// ...\SelsaRen\SelsaRen Script\XY3\solution_temp_directory under local application data;
        /// the version number is appended with no separator.
        /// </summary>
        private static string TempPath
        {
            get
            {
                var appDataPath =
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                var strApplicationDataPath = String.Format(@"SelsaRen\SelsaRen Script\{0}",
                    ProductInfo.Instance.ProductName.Replace(" ", String.Empty)) + ProductInfo.Instance.Version.Major;
                return System.IO.Path.Combine(System.IO.Path.Combine(appDataPath, strApplicationDataPath), "solution_temp_directory");
            }
        }

        #endregion

        #region Other functions

        /// <summary>
        /// Test for overwrite 
        /// </summary>
        /// <param name="fileList">List of files that already exists</param>
        /// <returns>returns true if none of the files already exists</returns>
        public static bool TestForOverwrite(out string fileList)
        {
            // Checks the output executable path itself plus the project files listed below under a
            // folder named after it. For example, NetName "out\pkg.exe" gives the folder
            // "out\pkg\" and files such as "out\pkg\pkg.csproj" and "out\pkg\AssemblyInfo.cs".
            bool result = true;

            List<string> fileNames = new List<string>();

            string dir = System.IO.Path.GetDirectoryName(ScriptProject.Instance.Options.NetName);
            string file = ScriptProject.Instance.Options.NetName;

            fileNames.Add(file);

            // A bare file name has no directory part, so the project folder is looked for under
            // the current directory.
            if (String.IsNullOrEmpty(dir))
                dir = ".";
            
            dir = dir + "\\" + System.IO.Path.GetFileNameWithoutExtension(ScriptProject.Instance.Options.NetName) + "\\";
            file = dir + System.IO.Path.GetFileNameWithoutExtension(ScriptProject.Instance.Options.NetName) + ".csproj";
            fileNames.Add(file);
            file = dir + System.IO.Path.GetFileNameWithoutExtension(ScriptProject.Instance.Options.NetName) + ".com";
            fileNames.Add(file);
            file = dir + System.IO.Path.GetFileNameWithoutExtension(ScriptProject.Instance.Options.NetName) + ".dat";
            fileNames.Add(file);
            file = dir + System.IO.Path.GetFileNameWithoutExtension(ScriptProject.Instance.Options.NetName) + ".exe.manifest";
            fileNames.Add(file);
            file = dir + RSFILE1.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE2.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE4.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE5.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE8.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE9.Replace("_", ".");
            fileNames.Add(file);
            file = dir + MAIN_FORM_FILE.Replace("_", ".");
            fileNames.Add(file);
            file = dir + MAIN_FORM_RESX_FILE.Replace("_", ".");
            fileNames.Add(file);
            file = dir + METRO_MESSAGE_BOX_FILE.Replace("_", ".");
            fileNames.Add(file);
            file = dir + METRO_MESSAGE_BOX_RESX_FILE.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE12.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE13.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE14.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE15.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSRESOURCEHELPER.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE17.Replace("_", ".");
            fileNames.Add(file);
            file = dir + RSFILE18.Replace("_", ".");
            fileNames.Add(file);

            StringBuilder fList = new StringBuilder();

            // Every existing path is listed one per line, and any match makes the result false.
            // When no file exists, fileList is empty and the result is true.
            foreach (var f in fileNames)
            {
                if (!File.Exists(f))
                    continue;

                result = false;
                fList.AppendLine(f);
            }

            fileList = fList.ToString();

            return result;
        }

        /// <summary>
        /// Saves SQL package project
        /// </summary>
        public void Save()
        {
            // An empty Path means the current directory.
            if (String.IsNullOrEmpty(m_path))
                m_path = ".";

            StringBuilder source = new StringBuilder();
            
            // Cleared so that a repeated Save does not pass duplicate files to Compile.
            m_sourceFiles.Clear();
            m_resourceFiles.Clear();

            string path = m_path;

            // Without a project, the files serve only as compile input, so they go to the
            // temporary folder that Compile later writes the icon into and may delete.
            if (!m_isProject)
            {
                path = TempPath;
            }

            #region Creates a solution file

            // The .sln goes in the root folder and refers to a project folder and a project both
            // named after m_name.
            source.Append(ExtractFromResources(RS_NAMESPACE, RS_SOLUTION));
            source.Replace("{%#SOLUTION_FORMAT_VERSION%}", OutputProjectFileFormat.SolutionFormatVersion);
            source.Replace("{%#SOLUTION_VS_VERSION%}", OutputProjectFileFormat.SolutionVSVersion);
            source.Replace("{%#FOLDER%}", m_name);
            source.Replace("{%#NAME%}", m_name);

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            SaveFile(path, m_name + ".sln", source.ToString());
            source.Length = 0;

            #endregion

            // Project files go in a subfolder named after the package. TrimEnd strips trailing
            // dots, e.g. "C:\out\pkg." becomes "C:\out\pkg", and this trimmed path is used for
            // every file below.
            path = path + "\\" + m_name;
            path = path.TrimEnd('.');
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            #region Creates a project file

            source.Append(ExtractFromResources(RS_NAMESPACE, RS_PROJECT));
            // The whole attribute text, not only the placeholder, is replaced by the ToolsVersion
            // value.
            source.Replace("ToolsVersion=\"{%#TOOLS_VERSION%}\"", OutputProjectFileFormat.ToolsVersion);
            source.Replace("{%#NAME%}", m_name);
            source.Replace("{%#NMSPACE%}", MAIN_CLASS.Substring(0, MAIN_CLASS.LastIndexOf(".")));

            SaveFile(path, m_name + ".csproj", source.ToString());
            source.Length = 0;

            #endregion

            #region Creates a .com file

            // The .com file is a byte-for-byte copy of the embedded resource.
            ExtractCom(RS_NAMESPACE, RSCLI, path + "\\" + m_name + ".com");
            m_comFile = path + "\\" + m_name + ".com";

            #endregion

            #region Creates a .dat file

            // The path is recorded before writing. If PathSql is empty, SaveScript writes nothing
            // and the file may not exist.
            m_datFile = path + "\\" + m_name + ".dat";
            SaveScript(path + "\\" + m_name + ".dat");

            #endregion

            #region Creates a .exe.manifest file

            CreateAppManifestFile(RS_MANIFEST, m_name + ".exe.manifest", path);

            m_manifestFile = path + "\\" + m_name + ".exe.manifest";

            #endregion

            #region Creates a source .cs file

            // Each template is filled and saved; in temporary mode, its path is also added to the
            // compile list.
            CreateSourceFile(RSFILE1, path);
            CreateSourceFile(RSFILE2, path);
            CreateSourceFile(RSFILE4, path);
            CreateSourceFile(RSFILE8, path);
            CreateSourceFile(RSFILE12, path);
            CreateSourceFile(RSFILE13, path);
            CreateSourceFile(RSFILE15, path);
            CreateSourceFile(RSFILE17, path);
            CreateSourceFile(RSFILE18, path);
            CreateSourceFile(RSFILE19, path);
            CreateSourceFile(RSFILE20, path);
            // In Data mode, the main form is filled from a separate template but is still saved as
            // Main.cs.
            CreateSourceFile(MAIN_FORM_FILE, path);
            CreateSourceFile(METRO_MESSAGE_BOX_FILE, path);
            CreateSourceFile(METRO_PROGRESS_BAR, path);
            CreateSourceFile(RSRESOURCEHELPER, path);

            #endregion

            #region Creates a resource .resx file

            // Resources are written as .resx files; in temporary mode, each is also converted to
            // .resources for the compiler.
            CreateResourceFile(RSFILE5, path);
            CreateResourceFile(RSFILE9, path);
            CreateResourceFile(RSFILE21, path);
            CreateResourceFile(MAIN_FORM_RESX_FILE, path);
            CreateResourceFile(METRO_MESSAGE_BOX_RESX_FILE, path);
            CreateResourceFile(RSFILE14, path);
            CreateResourceFile(METRO_PROGRESS_BAR_RESX, path);

            #endregion
        }

        /// <summary>
        /// Compiles SQL package project
        /// </summary>
        /// <param name="isRemoveSource">Bool value whether should remove source file.</param>
        public void Compile(bool isRemoveSource)
        {
            // These lists are empty unless Save ran with IsProject false.
            string[] sources = m_sourceFiles.ToArray();
            string[] resources = m_resourceFiles.ToArray();

            string[] refs = new string[]
            {
                "System.dll",
                "System.Data.dll",
                "System.Drawing.dll",
                "System.Windows.Forms.dll",
                "System.Xml.dll"
            };

            // Side files go beside the executable; if NetExeName has no directory part, they go to
            // the current directory.
            var exeOutputFolder = System.IO.Path.GetDirectoryName(ScriptProject.Instance.Options.NetExeName);
            if (!StrUtilsEx.HasLength(exeOutputFolder))
                exeOutputFolder = Environment.CurrentDirectory;

            // Each copy overwrites any existing file and happens only when the output type allows
            // it and Save created the file.
            if (m_shouldCopyFile(ScriptProject.Instance.Options.OutputType, ApplicationOptions.Instance.PackageCopyDatFile)
                && File.Exists(m_datFile))
                    File.Copy(m_datFile, exeOutputFolder + "\\" + System.IO.Path.GetFileName(m_datFile), true);
            
            if (m_shouldCopyFile(ScriptProject.Instance.Options.OutputType, ApplicationOptions.Instance.PackageCopyComFile)
                && File.Exists(m_comFile))
                    File.Copy(m_comFile, exeOutputFolder + "\\" + System.IO.Path.GetFileName(m_comFile), true);
            
            if (m_shouldCopyFile(ScriptProject.Instance.Options.OutputType, ApplicationOptions.Instance.PackageCopyManifestFile)
                && File.Exists(m_manifestFile))
                    File.Copy(m_manifestFile, exeOutputFolder + "\\" + System.IO.Path.GetFileName(m_manifestFile), true);

            #region Icon

            // The icon is written into TempPath, which Save creates only in temporary mode, and is
            // passed to the compiler by path.
            Icon ico = Resources.App;
            using (var fs = File.OpenWrite(TempPath + "\\SelsaRen_Script.ico"))
            {
                ico.Save(fs);
            }

            #endregion

            // The icon path is quoted because TempPath contains "SelsaRen Script", which has a
            // space.
            SelsaRen.Script.Package.Compile.CompileAssembly(sources, resources, refs, MAIN_CLASS,
                                    ScriptProject.Instance.Options.NetExeName, m_manifestFile, m_datFile, true, "/target:winexe -win32icon:\"" + TempPath + "\\SelsaRen_Script.ico\"");

            if (isRemoveSource)
            {
                // Removes the temp folder and then its parent. The parent is removed only when
                // it is empty, so a parent that still holds content stays in place.
                RmDir(TempPath);
                try
                {
                    // Remove cuts at the last backslash, so ...\XY3\solution_temp_directory yields
                    // ...\XY3. A non-recursive Directory.Delete throws when that folder is not
                    // empty, and the catch ignores it.
                    Directory.Delete(TempPath.Remove(TempPath.LastIndexOf('\\')));
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Extracts project file from resources
        /// </summary>
        /// <param name="nameSpace">Resource namespace</param>
        /// <param name="resourceName">Resource name</param>
        /// <returns>Returns file as string</returns>
        private static string ExtractFromResources(string nameSpace, string resourceName)
        {
            string temp;

            try
            {
                // The name is the namespace, a dot and the template name, e.g.
                // SelsaRen.Script.Resource.solution_sln. A missing resource yields a null stream,
                // which makes the StreamReader throw. That failure, like any read failure, is
                // rethrown as an ApplicationException naming the resource.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(nameSpace +
                                                                                          "." +
                                                                                          resourceName);

                // StreamReader honours a byte order mark and otherwise reads the text as UTF-8.
                var tr = new StreamReader(stream);
                temp = tr.ReadToEnd();
                tr.Close();
                
                stream.Close();
            }
            catch (Exception ex)
            {
                throw (new ApplicationException(string.Format(strings.ErrorExtractResources, resourceName), ex));
            }
            return (temp);
        }

        /// <summary>
        /// Create .com file from resources
        /// </summary>
        /// <param name="nameSpace">Resource namespace</param>
        /// <param name="resourceName">Resource name</param>
        /// <param name="filename">Output directory</param>
        private static void ExtractCom(string nameSpace, string resourceName, string filename)
        {
            try
            {
                // Copies stream.Length bytes, one at a time, into a file created or overwritten at
                // filename. Failures are wrapped the same way as in ExtractFromResources.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(nameSpace +
                                                                                       "." +
                                                                                       resourceName);

                var reader = new BinaryReader(stream);
                FileStream bstream = File.Create(filename);
                var writer = new BinaryWriter(bstream);

                for (int i = 0; i < stream.Length; i++)
                {
                    byte b = reader.ReadByte();
                    writer.Write(b);
                }

                writer.Close();
                bstream.Close();

                reader.Close();
                stream.Close();
            }
            catch (Exception ex)
            {
                throw (new
                    ApplicationException(string.Format(strings.ErrorExtractResources, resourceName), ex));
            }
        }

        /// <summary>
        /// Save file
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="name">Name</param>
        /// <param name="body">Body</param>
        private static void SaveFile(string path, string name, string body)
        {
            try
            {
                // The file is created or overwritten, and WriteLine adds a line break after the
                // body. Failures come back as an ApplicationException naming the file.
                using (StreamWriter sw = new StreamWriter(path + "\\" + name))
                {
                    sw.WriteLine(body);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                throw (new
                    ApplicationException(string.Format(strings.ErrorSavingResources, name),
                                         ex));
            }
        }

        /// <summary>
        /// Delete directory
        /// </summary>
        /// <param name="path"></param>
        private static void RmDir(string path)
        {
            // Best effort: any file or folder that cannot be deleted is skipped silently. A
            // missing path, however, throws from GetFiles, which sits outside any try.
            foreach (var temp in Directory.GetFiles(path))
            {
                try
                {
                    File.Delete(temp);
                }
                catch
                { }
            }

            // Subfolders are emptied first because a non-recursive Directory.Delete needs an empty
            // folder.
            foreach (var temp in Directory.GetDirectories(path))
            {
                RmDir(temp);
            }
            
            try
            {
                Directory.Delete(path);
            }
            catch
            { }
        }

        /// <summary>
        /// Converts a resx file to a binary resources file
        /// </summary>
        /// <param name="file"></param>
        private static void ConvertResource(string file)
        {
            ResXResourceReader reader = new ResXResourceReader(file);

            // The output takes the same path with .resx replaced by .resources, e.g.
            // ...\About.resx becomes ...\About.resources, which matches the file named in the
            // entry CreateResourceFile records.
            IResourceWriter writer = new ResourceWriter(file.Replace(".resx", ".resources"));
            // For each name and value pair in the resource file, write the pair to the output file.
            foreach (DictionaryEntry d in reader)
            {
                writer.AddResource(d.Key.ToString(), d.Value);
            }

            // Close the output file.

            writer.Close();

            // Close the input file.
            reader.Close();
        }

        /// <summary>
        /// Creates source file
        /// </summary>
        private void CreateSourceFile(string resname, string path)
        {
            // Mode only changes which template is read; the saved file name still comes from
            // resname.
            string name = resname;

            if (Mode.Data == m_projectMode)
            { 
                switch (resname)
                {
                    case MAIN_FORM_FILE:
                        name = "MainData_cs";
                        break;
                    case MAIN_FORM_RESX_FILE:
                        name = "MainData_resx";
                        break;
                }
            }

            // Side effect on the shared options: PackIsDefaultDb is recomputed on every call, true
            // whenever PackDefaultDb is non-empty, before ISDEFAULTDB reads it.
            ScriptProject.Instance.Options.PackIsDefaultDb = !String.IsNullOrEmpty(ScriptProject.Instance.Options.PackDefaultDb);

            StringBuilder source = new StringBuilder(ExtractFromResources(RS_NAMESPACE, name));
            source.Replace("{%#NAME%}", m_name);
            source.Replace("{%#NAMESPACE%}", MAIN_CLASS.Substring(0, MAIN_CLASS.LastIndexOf(".")));
            source.Replace("{%#APP_NAME%}", ProductInfo.Instance.ProductName);
            source.Replace("{%#APP_VERSION%}", ProductInfo.Instance.FormatVersion);
            // Uses the current culture's date and time format.
            source.Replace("{%#GENERATE_DATE%}", DateTime.Now.ToString());
            
            // With compression on, the template receives extra code from the
            // ScriptNameCompessedImplementation resource plus its using lines. Otherwise, both
            // placeholders are emptied.
            if (ScriptProject.Instance.Options.NetCompression)
            {
                string compression = ExtractFromResources(RS_NAMESPACE, "ScriptNameCompessedImplementation");
                source.Replace("{%#ISZIPSOURCE%}", compression);
                source.Replace("{%#ISZIPUSING%}", ZIPUSING);
            }
            else
            {
                source.Replace("{%#ISZIPSOURCE%}", string.Empty);
                source.Replace("{%#ISZIPUSING%}", string.Empty);
            }

            var options = ScriptProject.Instance.Options;

            // For CSharp output, the literal text "SelsaRen.Package." + is inserted as code ahead
            // of whatever follows the placeholder. For NETExecutable the placeholder is removed,
            // and other output types leave it in place.
            if (options.OutputType == OutputType.CSharp)
                source.Replace("{%#INTERNALPATH%}", "\"SelsaRen.Package.\" + ");
            else if (options.OutputType == OutputType.NETExecutable)
                source.Replace("{%#INTERNALPATH%}", "");

            source.Replace("{%#DEFAULTDB%}", options.PackDefaultDb);
            source.Replace("{%#ISDEFAULTDB%}", options.PackIsDefaultDb ? "true" : "false");
            source.Replace("{%#APPNAME%}", ApplicationOptions.Instance.PackageAppName);
            source.Replace("{%#AUTHOR%}", ApplicationOptions.Instance.PackageAuthor);
            source.Replace("{%#COPYRIGHT%}", ApplicationOptions.Instance.PackageCopyright);
            source.Replace("{%#LEGAL%}", ApplicationOptions.Instance.PackageLegal);
            source.Replace("{%#COMMENTS%}", ApplicationOptions.Instance.PackageComment);
            source.Replace("{%#ISAPPNAME%}", options.PackIsAppName ? "true" : "false");
            source.Replace("{%#ISAUTHOR%}", options.PackIsAuthor ? "true" : "false");
            source.Replace("{%#ISCOPYRIGHT%}", options.PackIsCopyright ? "true" : "false");
            source.Replace("{%#ISLEGAL%}", options.PackIsLegal ? "true" : "false");
            source.Replace("{%#ISCOMMENTS%}", options.PackIsComments ? "true" : "false");
            source.Replace("{%#COMPRESSION%}", options.NetCompression ? "true" : "false");
            source.Replace("{%#LOGLOCATION%}", options.PackLogLocation);
            source.Replace("{%#COMPATIBILITY_LEVEL%}", ((int)options.DatabaseCompatibilityMode).ToString());
            source.Replace("{%#LOCATION%}", options.PackDatabaseLocation);
            source.Replace("{%#SIZE%}", DBInfo.NormalizeDbSize(options.PackDatabaseSize));
            source.Replace("{%#COLLATION%}", options.PackCollate);
            source.Replace("{%#RECOVERY%}", options.PackRecoveryMode);

            // TryParse leaves 0 on failure, so empty or non-numeric text falls through to Ask. "1"
            // gives Abort, "2" gives Ignore, and anything else gives Ask.
            int transaction;
            int.TryParse(options.PackTransaction, out transaction);

            string errorHandling;
            switch (transaction)
            {
                case 1:
                    errorHandling = "ErrorHandling.Abort";
                    break;
                case 2:
                    errorHandling = "ErrorHandling.Ignore";
                    break;
                default:
                    errorHandling = "ErrorHandling.Ask";
                    break;
            }

            source.Replace("{%#TRANSACTION%}", errorHandling);

            // Only the first matching marker is stripped before underscores become dots, e.g. a
            // name "StartupNetExe_cs" would be saved as Startup.cs.
            if (resname.Contains("CsProject"))
                resname = resname.Replace("CsProject", "");
            else if (resname.Contains("NetExe"))
                resname = resname.Replace("NetExe", "");

            SaveFile(path, resname.Replace("_", "."), source.ToString());
            
            // Paths are recorded only in temporary mode, since only then does Compile build from
            // them.
            if (!m_isProject)
                m_sourceFiles.Add(path + "\\" + resname.Replace("_", "."));

            source = null;
        }

        /// <summary>
        /// Creates resource file
        /// </summary>
        private void CreateResourceFile(string resname, string path)
        {
            // The .resx text is saved as it is, with no placeholder replacement.
            StringBuilder source = new StringBuilder(ExtractFromResources(RS_NAMESPACE, resname));
            SaveFile(path, resname.Replace("_", "."), source.ToString());
            source.Length = 0;
            if (!m_isProject)
            {
                // Entry in "file,logical name" form; the logical name is prefixed with
                // "SelsaRen.Package.", e.g. "SelsaRen.Package.About.resources".
                string xrs = path + "\\" + resname.Replace("_resx", ".resources") + ",SelsaRen.Package." + resname.Replace("_resx", ".resources");
                m_resourceFiles.Add(xrs);
                // Converts the .resx just saved into a .resources file beside it, producing the
                // file named in xrs.
                ConvertResource(path + "\\" + resname.Replace("_", "."));
            }
        }

        /// <summary>
        /// Creates app manifest file
        /// </summary>
        private void CreateAppManifestFile(string resname, string filename, string path)
        {
            StringBuilder source = new StringBuilder(ExtractFromResources(RS_NAMESPACE, resname));
            // For example, "pkg.exe.manifest" fills NAME with "pkg".
            source.Replace("{%#NAME%}", filename.Replace(".exe.manifest", ""));
            SaveFile(path, filename, source.ToString());
            source.Length = 0;
        }

        #endregion

        /// <summary>
        /// Save script to dat file
        /// </summary>
        /// <param name="pathToScript"></param>
        private void SaveScript(string pathToScript)
        {
            // An empty PathSql means no .dat file is written at all.
            if (!string.IsNullOrEmpty(m_pathSql))
            {
                if (ScriptProject.Instance.Options.NetCompression)
                {
                    // Any old file is deleted first because each block below is appended to it.
                    if (File.Exists(pathToScript))
                        File.Delete(pathToScript);

                    using (StreamReader sr = new StreamReader(m_pathSql))
                    {
                        while (!sr.EndOfStream)
                        {
                            // The script is read in blocks of 32768 characters. Each block is
                            // UTF-8 encoded, gzip-compressed as its own stream and written as one
                            // base64 line, so a script of 70000 characters gives three lines,
                            // built from 32768, 32768 and 4464 characters.
                            char[] array = new Char[32768];
                            int nread = sr.ReadBlock(array, 0, 32768);
                            var tx = Encoding.UTF8.GetBytes(array, 0, nread);
                            MemoryStream ms = new MemoryStream();
                            GZipStream zip = new GZipStream(ms, CompressionMode.Compress);
                            zip.Write(tx, 0, tx.Length);
                            zip.Flush();
                            // Closing the GZipStream writes the remaining compressed data and the
                            // footer, which must happen before ms.ToArray reads the buffer.
                            zip.Close();
                            string base64 = Convert.ToBase64String(ms.ToArray());
                            using (StreamWriter sw = new StreamWriter(pathToScript, true))
                            {
                                sw.WriteLine(base64);
                            }

                        }
                    }
                }
                else
                {
                    try
                    {
                        // Without compression, the script is copied unchanged, overwriting any
                        // existing file. Any failure keeps its message in an ApplicationException.
                        File.Copy(m_pathSql, pathToScript, true);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException(ex.Message, ex);
                    }
                }
            }
        }
    }
}
