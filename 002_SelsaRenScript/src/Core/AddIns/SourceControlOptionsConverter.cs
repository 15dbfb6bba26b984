/*
 * Turns source-control options stored under older flat names into one ScConnectionInfo. For a
 * settings version below 2, the constructor seeds a dictionary with every known legacy name set to
 * an empty value. ConvertOption fills in the values as they are read, and DoConversion then builds
 * either a native or an SCC connection from them. For version 2 and above, conversion is
 * suppressed: nothing is recorded and DoConversion returns null.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using SelsaRen.Common.SC;
using SelsaRen.Common.Misc;

namespace SelsaRen.Script.Core.AddIns
{
    internal class SourceControlOptionsConverter
    {
        #region Private Constants
        private const string SCC_REGKEY = @"SOFTWARE\SourceCodeControlProvider\InstalledSCCProviders";
        private const string VSS_CONFIG_FILE = "VssConfigFile";
        private const string VSS_USER = "VssUser";
        private const string VSS_USER_P = "VssUserp";
        private const string CURRENT_VSS_PROJECT = "CurrentVssProject";
        private const string SCC_PROVIDER = "SccProvider";
        private const string SCC_USER = "SccUser";
        private const string SCC_PROJECT_NAME = "SccProjectName";
        private const string SCC_AUX_PATH = "SccAuxPath";
        private const string SCC_LOCAL_PATH = "SccLocalPath";
        private const string IS_VSS = "IsVss";
        private const string IS_NATIVE_DRIVER = "IsNativeDriver";
        private const string IS_SAVE_TO = "IsSaveTo";
        private const string SAVE_TO = "SaveTo";
        private const string CREATE_DIRECTORY = "CreateDirectory";
        private const string FILENAME_TEMPLATE = "FilenameTemplate";
        private const string OUTPUT_FILE = "OutputFile";
        private const string INCLUDE_PARSER = "IncludeParser";
        #endregion

        #region Fields
        private readonly int m_version;
        private bool m_suppressConversion;
        /// <summary>
        /// Keys ignore case, so option names match regardless of how they were written.
        /// </summary>
        private readonly Dictionary<string, string> m_dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly string[] m_oldOptionName =
            {
                VSS_CONFIG_FILE,
                VSS_USER,
                VSS_USER_P,
                CURRENT_VSS_PROJECT,
                SCC_PROVIDER,
                SCC_USER,
                SCC_PROJECT_NAME,
                SCC_AUX_PATH,
                SCC_LOCAL_PATH,
                IS_VSS,
                IS_NATIVE_DRIVER,
                IS_SAVE_TO,
                SAVE_TO,
                CREATE_DIRECTORY,
                FILENAME_TEMPLATE,
                OUTPUT_FILE,
                INCLUDE_PARSER
            };
        #endregion

        #region Constructor
        public SourceControlOptionsConverter(int version)
        {
            m_version = version;
            // Version 2 and above skip seeding, so the dictionary stays empty and no name is
            // accepted.
            if (version >= 2)
            {
                m_suppressConversion = true;
            }
            else
            {
                foreach (string oldName in m_oldOptionName)
                {
                    m_dic.Add(oldName, string.Empty);
                }
            }
        }
        #endregion

        #region Properties
        public bool SuppressConversion
        {
            // Always true for version 2 and above, so setting false only lifts suppression for
            // older versions.
            get { return m_suppressConversion || (m_version >= 2); }
            set { m_suppressConversion = value; }
        }
        #endregion

        /// <summary>
        /// Returns the registry value name whose data equals the provider key, compared without
        /// case; the first match wins. The result is an empty string when the key is missing,
        /// nothing matches, or reading fails, and an unreadable value is skipped.
        /// </summary>
        public static string GetSccProviderDisplayName(string sccProviderKey)
        {
            string displayName = string.Empty;
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(SCC_REGKEY);
                string[] s = rk.GetValueNames();
                foreach (string val in s)
                {
                    try
                    {
                        if (string.Compare(sccProviderKey, rk.GetValue(val).ToString(), true) == 0)
                        {
                            displayName = val;
                            break;
                        }
                    }
                    catch { }
                }
            }
            catch (Exception)
            { }
            return displayName;
        }

        /// <summary>
        /// Returns true and stores the value only for a known legacy name while conversion is
        /// enabled. Unknown names return false, and a repeated name keeps the last value.
        /// </summary>
        public bool ConvertOption(string optionName, string val)
        {
            if (!m_suppressConversion)
            {
                if (m_dic.ContainsKey(optionName))
                {
                    m_dic[optionName] = val;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Any value of IsVss other than "true" (in any case), including the seeded empty string,
        /// selects the SCC branch.
        /// </summary>
        public ScConnectionInfo DoConversion()
        {
            if (SuppressConversion)
            {
                return null;
            }
            ScConnectionInfo ci = new ScConnectionInfo();
            //old behavior: IsVss = isNative
            if (string.Compare(m_dic[IS_VSS], "true", StringComparison.OrdinalIgnoreCase) == 0)
            {
                ci.IsNative = true;
            }
            else
            {
                ci.IsNative = false;
            }

            if (ci.IsNative)
            {
                // The native branch uses a fixed type name, the config-file setting as the server,
                // and the temporary directory as the working folder.
                ci.SourceControlType = "Microsoft Visual SourceSafe";
                ci.Server = m_dic[VSS_CONFIG_FILE];
                ci.UserName = m_dic[VSS_USER];
                ci.ProjectPath = m_dic[CURRENT_VSS_PROJECT];
                ci.Password = string.Empty;
                string tmp = m_dic[VSS_USER_P];
                // A stored password is decrypted; if decryption throws, the password stays empty
                // and StoreEncryptedPassword is left unset.
                if (!string.IsNullOrEmpty(tmp))
                {
                    try
                    {
                        ci.Password = Crypto.Decrypt(tmp);
                        ci.StoreEncryptedPassword = true;
                    }
                    catch (Exception) { }
                }
                ci.WorkingFolder = SourceControlExporterBase.TempDirectory;
            }
            else
            {
                // The provider key is turned into its display name through the registry, so an
                // unregistered provider gives an empty type.
                ci.SourceControlType = GetSccProviderDisplayName(m_dic[SCC_PROVIDER]);
                ci.ProjectPath = m_dic[SCC_PROJECT_NAME];
                ci.AuxProjectPath = m_dic[SCC_AUX_PATH];
                ci.UserName = m_dic[SCC_USER];
                ci.WorkingFolder = m_dic[SCC_LOCAL_PATH];
            }
            return ci;
        }
    }
}
