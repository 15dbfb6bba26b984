using System;
using System.Collections.Generic;

using SelsaRen.Common.Misc;
using SelsaRen.Common.SC;

namespace SelsaRen.Script.CoreProject.AddIns
{
    /// <summary>
    /// Class that's used to convert options from the SSA 1.x SCC structure to support 2.x one
    /// </summary>
    internal class SourceControlOptionsConverter
    {
        private readonly int m_version;
        private const string SCC_REGKEY = @"SOFTWARE\SourceCodeControlProvider\InstalledSCCProviders";

        // option aliases
        private const string VSS_CONFIG_FILE = "VssConfigFile";
        private const string VSS_USER = "VssUser";
        private const string VSS_USER_P= "VssUserp";
        private const string CURRENT_VSS_PROJECT= "CurrentVssProject";
        private const string SCC_PROVIDER= "SccProvider";
        private const string SCC_USER= "SccUser";
        private const string SCC_PROJECT_NAME= "SccProjectName";
        private const string SCC_AUX_PATH= "SccAuxPath";
        private const string SCC_LOCAL_PATH= "SccLocalPath";
        private const string IS_VSS= "IsVss";
        private const string IS_NATIVE_DRIVER = "IsNativeDriver";
        private const string IS_SAVE_TO= "IsSaveTo";
        private const string SAVE_TO= "SaveTo";
        private const string CREATE_DIRECTORY= "CreateDirectory";
        private const string FILENAME_TEMPLATE= "FilenameTemplate";
        private const string OUTPUT_FILE= "OutputFile";
        private const string INCLUDE_PARSER = "IncludeParser";

        /// <summary>
        /// list of option names that can be converted
        /// </summary>
        private readonly string[] m_oldOptionName= new[] 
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

        /// <summary>
        /// in runtime options can be changed by options string/profile/command line arguments/etc. - since these changes
        /// are made after our options checks, and options changes have higher priority - prevent my conversion routine
        /// </summary>
        private bool m_suppressConversion;

        /// <summary>
        /// temp dic to hold option values - if any of old option changed and new option
        /// wasn't provided, then do the conversion
        /// </summary>
        readonly Dictionary<string, string> m_dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public SourceControlOptionsConverter(int version)
        {
            m_version = version;
            // Settings at version 2 or later already use the current structure, so the dictionary
            // is left empty and conversion is blocked.
            if (version >= 2)
            {
                //we're past 2.x - no more conversion
                m_suppressConversion = true;
                return;
            }

            //fill the dictionary with empty values
            foreach (string name in m_oldOptionName)
            {
                // Every old name gets an empty value up front, so DoConversion can index the
                // dictionary without KeyNotFoundException when an option was never supplied.
                m_dic.Add(name, string.Empty);
            }
        }

        /// <summary>
        /// whether the conversion is suppressed
        /// </summary>
        public bool SuppressConversion
        {
            get
            {
                // The version check is repeated here so that setting the property to false can
                // never re-enable conversion for version 2 or later.
                return m_suppressConversion || (m_version >= 2);
            }
            set
            {
                m_suppressConversion = value;
            }
        }

        /// <summary>
        /// Get the scc provider display name by its key
        /// </summary>
        /// <param name="sccProviderKey">scc provider key</param>
        /// <returns>scc provider display name</returns>
        public static string GetSccProviderDisplayName(string sccProviderKey)
        {
            string toReturn = string.Empty;
            try
            {
                // OpenSubKey returns null when the key is absent. The resulting exception on
                // reg.GetValueNames() is caught below, and the method returns an empty string.
                var reg =
                    Microsoft.Win32.Registry.LocalMachine.OpenSubKey(SCC_REGKEY);

                foreach (string valueName in reg.GetValueNames())
                {
                    try
                    {
                        // Provider entries map display name to key, so the value is compared with
                        // the key, ignoring case, and the matching value name is returned. A value
                        // that can't be read or is null is skipped.
                        if (string.Compare(sccProviderKey, reg.GetValue(valueName).ToString(), true) == 0)
                        {
                            toReturn = valueName;
                            break;
                        }

                    }
                    // ReSharper disable EmptyGeneralCatchClause
                    catch
                    // ReSharper restore EmptyGeneralCatchClause
                    {
                        // can't read value from reg
                    }
                }
            }
            catch (Exception)
            {
                // nothing to do here, just can't read registry
            }
            // An empty string means no provider matched or the registry could not be read.
            return toReturn;
        }

        /// <summary>
        /// Check if the provided option could be converted, if so store its value for use later
        /// </summary>
        /// <param name="optionName">option name</param>
        /// <param name="val">option value</param>
        /// <returns>true if the option name and value was stored for later conversion</returns>
        public bool ConvertOption(string optionName, string val)
        {
            // Only names seeded by the constructor are accepted, and the lookup ignores case. For
            // version 2 and above the dictionary stays empty, so this returns false even after
            // SuppressConversion is set back to false.
            if (!m_suppressConversion && m_dic.ContainsKey(optionName))
            {
                m_dic[optionName] = val;
                return true;
            }

            return false;
        }

        /// <summary>
        /// do the conversion
        /// </summary>
        /// <returns>filled ScConnectionInfo, or null if no conversion</returns>
        public ScConnectionInfo DoConversion()
        {
            // This reads the property, so a version of 2 or higher blocks conversion even if the
            // setter cleared the flag. The dictionary lookups below rely on it having been seeded,
            // which happens only below version 2.
            if (SuppressConversion)
            {
                return null;
            }

            var toReturn = new ScConnectionInfo();

            // Any IsVss value other than "true" in any letter case, including the empty seed,
            // selects the non-native provider branch.
            if (string.Compare(m_dic[IS_VSS], "true", StringComparison.OrdinalIgnoreCase) == 0)
            {
                toReturn.IsNative = true;
            }
            else
            {
                toReturn.IsNative = false;
            }

            if (toReturn.IsNative)
            {
                toReturn.SourceControlType = "Microsoft Visual SourceSafe";
                toReturn.Server = m_dic[VSS_CONFIG_FILE];
                toReturn.UserName = m_dic[VSS_USER];

                toReturn.ProjectPath = m_dic[CURRENT_VSS_PROJECT];
                toReturn.Password = string.Empty;

                // get the password if any
                string encryptedPassword = m_dic[VSS_USER_P];
                // The password stays empty when none is stored or decryption throws.
                // StoreEncryptedPassword is set only after a successful decrypt.
                if (!string.IsNullOrEmpty(encryptedPassword))
                {
                    try
                    {
                        toReturn.Password = Crypto.Decrypt(encryptedPassword);
                        toReturn.StoreEncryptedPassword = true;
                    }
                    catch (Exception)
                    {
                        // can't decrypt
                    }
                }

                // Native connections take the shared temp directory as their working folder,
                // because the old native options carried no local path.
                toReturn.WorkingFolder = SourceControlExporterBase.TempDirectory;
            }
            else
            {
                // The display name comes from the registry of the current machine, so the same
                // settings can give an empty SourceControlType on another machine.
                toReturn.SourceControlType = GetSccProviderDisplayName(m_dic[SCC_PROVIDER]);
                toReturn.ProjectPath = m_dic[SCC_PROJECT_NAME];
                toReturn.AuxProjectPath = m_dic[SCC_AUX_PATH];
                toReturn.UserName = m_dic[SCC_USER];
                toReturn.WorkingFolder = m_dic[SCC_LOCAL_PATH];
            }

            return toReturn;
        }
    }
}
