/*
 * Expands placeholder tags such as %Server%, %Database%, %Date%, %Mode% and version tags inside
 * name templates to build file, package, solution and executable names, labels and script header
 * text. One shared instance, reached through Instance, holds the current settings as properties;
 * callers set them and then call a getter, which combines them with values from
 * ApplicationOptions. GetFilenameSingle, GetPackage, GetCustom and GetFull first pass their
 * template through LegacyTagsSupport.ReplaceTags and then substitute their own tags. Results meant
 * as file names go through Commons.EncodeFileName. GetFilenameSingleForDB overwrites the shared
 * settings for one database and restores them before returning.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using System.IO;
using SelsaRen.Script.Enums;
using SelsaRen.Common.Scripting;
using SelsaRen.Script.Properties;
using SelsaRen.Script.CoreProject;
using SelsaRen.Common.UI;
using SelsaRen.Common.Data;
using SelsaRen.Common;

namespace SelsaRen.Script.UI
{
    class TagsHelper
    {
        /// <summary>
        /// Created on the first read of Instance and then shared by every caller, so settings
        /// written by one caller stay in place for the next until overwritten.
        /// </summary>
        private static TagsHelper instance = null;
        private Mode mode;
        private SqlObjClass objType;
        /// <summary>
        /// Version numbers substituted into %MajorVersion%, %MinorVersion% and %Build% by
        /// GetFilenameSingle and GetFull.
        /// </summary>
        private int major;
        private int minor;
        private int build;

        /// <summary>
        /// Builds a time-stamped label by cutting the last ten characters off the input and
        /// appending the short date and the current time.
        /// </summary>
        public string CreateLabel(string label)
        {
            StringBuilder builder = new StringBuilder();
            // The input must have at least ten characters; a shorter string makes Remove throw
            // ArgumentOutOfRangeException.
            builder.Append(label.Remove(label.Length - 10));
            builder.Append("--");
            // ToShortDateString follows the current culture, so the date part's order and
            // separators vary between machines.
            builder.Append(DateTime.Now.ToShortDateString());
            builder.Append("--");
            string hour = DateTime.Now.Hour.ToString();
            string minutes = DateTime.Now.Minute.ToString();
            // The parts are not zero-padded and seconds are left out, so 9:05 with 42 ms gives
            // "9-5-42".
            string milisecond = DateTime.Now.Millisecond.ToString();

            builder.Append(hour);
            builder.Append("-");
            builder.Append(minutes);
            builder.Append("-");
            builder.Append(milisecond);
            return builder.ToString().Trim();
        }

        public void ResetEvents()
        {
           
        }

        /// <summary>
        /// Lazily creates the single shared instance on first access.
        /// </summary>
        public static TagsHelper Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new TagsHelper();
                }
                return instance;
            }
        }

        // --- Framework --- //
        private string m_template = string.Empty;
        /// <summary>
        /// Settings read only by GetName; m_server and m_database fill both the plain and the
        /// numbered first tags, while m_server2 and m_database2 fill the second ones.
        /// </summary>
        private string m_server = string.Empty;
        private string m_server2 = string.Empty;
        private string m_database = string.Empty;
        private string m_database2 = string.Empty;
        private string m_user = string.Empty;
        private string m_password = string.Empty;
        private string m_file = string.Empty;

        public int Major
        {
            get { return major; }
            set { major = value; }
        }

        public int Minor
        {
            get { return minor; }
            set { minor = value; }
        }

        public int Build
        {
            get { return build; }
            set { build = value; }
        }

        // --- Local --- //
        private string name = string.Empty;
        /// <summary>
        /// Per-object settings used by GetFilenameSingle, GetPackage, GetCustom and GetFull. When
        /// name is non-empty, GetFilenameSingle and GetPackage return it instead of expanding the
        /// template.
        /// </summary>
        private string template = string.Empty;
        private string server = string.Empty;
        private string database = string.Empty;
        private string user = string.Empty;
        private string pwd = string.Empty;
        private string file = string.Empty;
        private string objOwner = string.Empty;
        private string objName = string.Empty;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Template
        {
            get { return template; }
            set { template = value; }
        }

        public string Server
        {
            get { return server; }
            set { server = value; }
        }

        public string Database
        {
            get { return database; }
            set { database = value; }
        }

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        public string Pwd
        {
            get { return pwd; }
            set { pwd = value; }
        }

        public string File
        {
            get { return file; }
            set { file = value; }
        }

        public SqlObjClass ObjType
        {
            get { return objType; }
            set { objType = value; }
        }

        public Mode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public string ObjOwner
        {
            get { return objOwner; }
            set { objOwner = value; }
        }

        public string ObjName
        {
            get { return objName; }
            set { objName = value; }
        }

        #region Getters

        /// <summary>
        /// Expands the framework template held in the m_ fields. StringBuilder.Replace is
        /// case-sensitive, so only the exact spellings listed are replaced.
        /// </summary>
        public string GetName()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(m_template);

            builder.Replace("%Server%", m_server);
            builder.Replace("%server1%", m_server);
            builder.Replace("%server2%", m_server2);
            builder.Replace("%Database%", m_database);
            builder.Replace("%database1%", m_database);
            builder.Replace("%database2%", m_database2);
            builder.Replace("%server1%", m_server);
            builder.Replace("%database1%", m_database);
            // Both lower- and upper-case date and time tags are listed because Replace matches
            // case exactly; the date uses yyyyMMdd and the time uses hyphens instead of colons so
            // the result can serve as a file name.
            builder.Replace("%date%", DateTime.Now.ToString("yyyyMMdd"));
            builder.Replace("%time%", DateTime.Now.ToString("HH-mm-ss"));
            builder.Replace("%Date%", DateTime.Now.ToString("yyyyMMdd"));
            builder.Replace("%Time%", DateTime.Now.ToString("HH-mm-ss"));
            return Commons.EncodeFileName(builder.ToString());
        }

        /// <summary>
        /// Picks the TypeExtension configured for the current objType, falling back to a generic
        /// database extension with short type "db" when ApplicationOptions has no match.
        /// </summary>
        public TypeExtension GetExtension()
        {
            TypeExtension extension = new TypeExtension(1, 0, IconsExtensions.Small(Icons.DbMre, BackColorType.White), "Database", "db");

            foreach (TypeExtension item in ApplicationOptions.Instance.TypeExtensions)
            {
                // Stored procedures and inline table-valued functions are treated as the same type
                // here, so the first entry for either one is used for both.
                if (item.Type == objType || (item.Type == SqlObjClass.SQL_STORED_PROC && objType == SqlObjClass.SQL_INLINE_TABLE_VAL_FUN) || (item.Type == SqlObjClass.SQL_INLINE_TABLE_VAL_FUN && objType == SqlObjClass.SQL_STORED_PROC))
                {
                    extension = item;
                    break;
                }
            }
            return extension;
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket inside it, e.g. "a]b"
        /// becomes "[a]]b]".
        /// </summary>
        internal static string SquareQuoted(string val)
        {
            return "[" + val.Replace("]", "]]") + "]";
        }

        internal static string BuildQualifiedName(string owner, string name)
        {
            // An empty or null owner gives just "[name]"; owner "dbo" with name "T" gives
            // "[dbo].[T]".
            return (String.IsNullOrEmpty(owner) ? "" : TagsHelper.SquareQuoted(owner) + ".") + TagsHelper.SquareQuoted(name);
        }

        /// <summary>
        /// Returns the encoded Name when it is set. Otherwise it expands the template using
        /// case-insensitive regex replacement, so "%server%" and "%SERVER%" match just like
        /// "%Server%".
        /// </summary>
        public string GetFilenameSingle()
        {
            if (name != string.Empty)
            {
                return Commons.EncodeFileName(name);
            }
            
            // Compatibility with old tags
            string filename = LegacyTagsSupport.ReplaceTags(template);

            // Any mode other than Structure or Data gets the tagsBoth text.
            if (mode == Mode.Structure)
                filename = Regex.Replace(filename, "%Mode%", strings.tagsStructure, RegexOptions.IgnoreCase);
            else if (mode == Mode.Data)
                filename = Regex.Replace(filename, "%Mode%", strings.tagsData, RegexOptions.IgnoreCase);
            else
                filename = Regex.Replace(filename, "%Mode%", strings.tagsBoth, RegexOptions.IgnoreCase);

            filename = Regex.Replace(filename, "%Server%", server, RegexOptions.IgnoreCase);
            filename = Regex.Replace(filename, "%Database%", database, RegexOptions.IgnoreCase);
            filename = Regex.Replace(filename, "%Date%", DateTime.Now.ToString("yyyyMMdd"), RegexOptions.IgnoreCase);
            // InvariantCulture keeps the AM/PM designator the same on every machine.
            filename = Regex.Replace(filename, "%Time12%", DateTime.Now.ToString("hh-mm-ss tt", CultureInfo.InvariantCulture), RegexOptions.IgnoreCase);
            filename = Regex.Replace(filename, "%Time24%", DateTime.Now.ToString("HH-mm-ss"), RegexOptions.IgnoreCase);
            filename = Regex.Replace(filename, "%Time%", DateTime.Now.ToString("HH-mm-ss"), RegexOptions.IgnoreCase);
            // Major is written as is, minor padded to two digits and build to four, so 2, 3 and 42
            // give "2", "03" and "0042".
            filename = Regex.Replace(filename, "%MajorVersion%", String.Format("{0}", major), RegexOptions.IgnoreCase);
            filename = Regex.Replace(filename, "%MinorVersion%", String.Format("{0:00}", minor), RegexOptions.IgnoreCase);
            filename = Regex.Replace(filename, "%Build%", String.Format("{0:0000}", build), RegexOptions.IgnoreCase);
            return Commons.EncodeFileName(filename);
        }

        /// <summary>
        /// Get solution name
        /// </summary>
        /// <returns>A solution name</returns>
        public string GetSolutionName()
        {
            // Trim runs before the check, so a package name of only spaces gives an empty string
            // and no ".sln" is appended.
            string name = GetPackage().Trim();
            return string.IsNullOrEmpty(name) ? name : name + ".sln";
        }

        /// <summary>
        /// Get executable name
        /// </summary>
        /// <returns>An executable name</returns>
        public string GetExecutableName()
        {
            // Same rule as GetSolutionName: an empty package name stays empty and gets no ".exe".
            string name = GetPackage().Trim();
            return string.IsNullOrEmpty(name) ? name : name + ".exe";
        }

        /// <summary>
        /// Works like GetFilenameSingle, except that replacement is case-sensitive and the version
        /// tags are not expanded.
        /// </summary>
        public string GetPackage()
        {
            StringBuilder builder = new StringBuilder();

            if (name != string.Empty)
            {
                builder.Append(name);
                return Commons.EncodeFileName(builder.ToString());
            }
            
            // Compatibility with old tags
            builder.Append(LegacyTagsSupport.ReplaceTags(template));
            if (mode == Mode.Structure)
                builder.Replace("%Mode%", strings.tagsStructure);
            else if (mode == Mode.Data)
                builder.Replace("%Mode%", strings.tagsData);
            else
                builder.Replace("%Mode%", strings.tagsBoth);
            builder.Replace("%Server%", server);
            builder.Replace("%Database%", database);
            builder.Replace("%Date%", DateTime.Now.ToString("yyyyMMdd"));
            builder.Replace("%Time12%", DateTime.Now.ToString("hh-mm-ss tt", CultureInfo.InvariantCulture));
            builder.Replace("%Time24%", DateTime.Now.ToString("HH-mm-ss"));
            builder.Replace("%Time%", DateTime.Now.ToString("HH-mm-ss"));
            return Commons.EncodeFileName(builder.ToString());
        }

        /// <summary>
        /// Replaces only the date and time tags in the given label. Every other tag is left as is
        /// and the result is not encoded as a file name.
        /// </summary>
        public string GetLabel(string label)
        {
            StringBuilder builder = new StringBuilder();
            
            builder.Append(label);
            builder.Replace("%Date%", DateTime.Now.ToString("yyyyMMdd"));
            builder.Replace("%Time12%", DateTime.Now.ToString("hh-mm-ss tt", CultureInfo.InvariantCulture));
            builder.Replace("%Time24%", DateTime.Now.ToString("HH-mm-ss"));
            builder.Replace("%Time%", DateTime.Now.ToString("HH-mm-ss"));
            return builder.ToString();
        }

        #region Script

        /// <summary>
        /// Expands tags for text placed inside scripts rather than in file names, so the date is
        /// MM-dd-yyyy and times keep their colons. GetFull also calls it to expand the three custom
        /// texts from ApplicationOptions.
        /// </summary>
        public string GetCustom(string custom)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(LegacyTagsSupport.ReplaceTags(custom));
            if (mode == Mode.Structure)
                builder.Replace("%Mode%", strings.tagsStructure);
            else if (mode == Mode.Data)
                builder.Replace("%Mode%", strings.tagsData);
            else
                builder.Replace("%Mode%", strings.tagsBoth);
            builder.Replace("%Server%", server);
            builder.Replace("%Database%", database);
            builder.Replace("%Username%", user);
            builder.Replace("%Date%", DateTime.Now.ToString("MM-dd-yyyy"));
            builder.Replace("%Time12%", DateTime.Now.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture));
            builder.Replace("%Time24%", DateTime.Now.ToString("HH:mm:ss"));
            builder.Replace("%Time%", DateTime.Now.ToString("HH:mm:ss"));
            builder.Replace("%Author%", ApplicationOptions.Instance.Author);
            builder.Replace("%Company%", ApplicationOptions.Instance.Company);
            builder.Replace("%Legal%", ApplicationOptions.Instance.Legal);
            return builder.ToString();
        }

        /// <summary>
        /// Expands the full template for one database object: mode, connection, date and time,
        /// owner, type, object name, versions and general tags. Unlike GetFilenameSingle, it
        /// ignores Name and never encodes the result.
        /// </summary>
        public string GetFull()
        {
            StringBuilder builder = new StringBuilder();

            // Compatibility with old tags
            builder.Append(LegacyTagsSupport.ReplaceTags(template));
            if (mode == Mode.Structure)
                builder.Replace("%Mode%", strings.tagsStructure);
            else if (mode == Mode.Data)
                builder.Replace("%Mode%", strings.tagsData);
            else
                builder.Replace("%Mode%", strings.tagsBoth);

            builder.Replace("%Server%", server);
            builder.Replace("%Database%", database);
            builder.Replace("%Username%", user);
            builder.Replace("%Date%", DateTime.Now.ToString("MM-dd-yyyy"));
            builder.Replace("%Time12%", DateTime.Now.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture));
            builder.Replace("%Time24%", DateTime.Now.ToString("HH:mm:ss"));
            builder.Replace("%Time%", DateTime.Now.ToString("HH:mm:ss"));

            // Object owner
            builder.Replace("%Owner%", objOwner);
            // With no owner, "%Database%.%Owner%.%ObjectName%" would leave "db..T", so double dots
            // are collapsed to one. The collapse runs over the whole string built so far, not just
            // around the owner.
            if (String.IsNullOrEmpty(objOwner)) builder.Replace("..", ".");

            // Object type
            TypeExtension type = GetExtension();
            // Type tags come from the TypeExtension matching objType, or from the generic default
            // when none matches.
            builder.Replace("%LongName%", type.LongType);
            builder.Replace("%TypeShort%", type.ShortType);
            builder.Replace("%Custom1%", type.CustomType1);
            builder.Replace("%Custom2%", type.CustomType2);

            // Other vars
            builder.Replace("%ObjectName%", objName);
            builder.Replace("%Owner%", objOwner);
            builder.Replace("%MajorVersion%", String.Format("{0}", major));
            builder.Replace("%MinorVersion%", String.Format("{0:00}", minor));
            builder.Replace("%Build%", String.Format("{0:0000}", build));

            // General tags
            builder.Replace("%Author%", ApplicationOptions.Instance.Author);
            builder.Replace("%Company%", ApplicationOptions.Instance.Company);
            builder.Replace("%Legal%", ApplicationOptions.Instance.Legal);
            // Each custom text is expanded through GetCustom first, so the tags inside it are
            // filled in before it is inserted.
            builder.Replace("%Custom1%", GetCustom(ApplicationOptions.Instance.Custom1));
            builder.Replace("%Custom2%", GetCustom(ApplicationOptions.Instance.Custom2));
            builder.Replace("%Custom3%", GetCustom(ApplicationOptions.Instance.Custom3));
            return builder.ToString();
        }

        /// <summary>
        /// Computes the single-file name for one database by loading that database's settings into
        /// the shared instance, computing the name and then restoring the earlier values.
        /// </summary>
        public string GetFilenameSingleForDB(string dbName, ProjectOptions opts)
        {
            // store a copy of the settings in order to revert back to them later
            string templateBack = Template;
            string serverBack = Server;
            string databaseBack = Database;
            Mode modeBack = Mode;
            int majorBack = Major;
            int minorBack = Minor;
            int buildBack = Build;

            // The finally block puts the saved values back even if computing the name throws.
            // Name, User, ObjType, ObjOwner and ObjName are neither saved nor changed.
            try
            {
                Template = ApplicationOptions.Instance.FilenameTemplateSingle;
                Server = ScriptProject.Instance.Database.DatabaseInfo.ServerName;
                Database = dbName;
                Mode = opts.Mode;
                Major = opts.MajorVersion;
                Minor = opts.MinorVersion;
                Build = opts.BuildVersion;

                string name;
                // For a database source the file name template is used; for any other source the
                // name is just the database name plus ".vbs" for VBScript output or ".sql"
                // otherwise.
                if (ScriptSourceType.Database == opts.SourceType)
                {
                    name = GetFilenameSingle();
                    // The ".sql" extension is added here only in GUI mode.
                    if (ScriptProject.IsGuiMode) name += ".sql";
                    // Covers a "%Database%" that was never expanded, for example when Name is set
                    // and GetFilenameSingle returns it without touching the template tags.
                    name = name.Replace("%Database%", dbName);
                }
                else
                    name = dbName + (SelsaRen.Script.Enums.OutputType.VBScript == opts.OutputType ? ".vbs" : ".sql");

                return name;
            }
            finally
            {
                // revert back to local temp settings for the current db object
                Template = templateBack;
                Server = serverBack;
                Database = databaseBack;
                Mode = modeBack;
                Major = majorBack;
                Minor = minorBack;
                Build = buildBack;
            }
        }
        #endregion
        #endregion
    }
}
