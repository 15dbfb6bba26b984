using System;
using System.IO;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using SelsaRen.Common.Db;
using System.Collections.Generic;

namespace SelsaRen.Script.CoreProject
{
    class LoginInfo
    {
        /// <summary>
        /// Used when isServer2005 is false; it reads only name, language, default database and the
        /// NT flag, so the older script cannot carry a password or SID.
        /// </summary>
        const string SQL_LOGINS = "SELECT loginname,language,dbname,isntname FROM master..syslogins";

        const string SQL_LOGINS_2005 = "SELECT\r\n" +
            "log.name AS [Name],\r\n" +
            "ISNULL(log.default_language_name,N'') AS [Language],\r\n" +
            "ISNULL(log.default_database_name, N'') AS [DefaultDatabase],\r\n" +
            "CASE WHEN N'U' = log.type THEN 0 WHEN N'G' = log.type THEN 1 WHEN N'S' = log.type THEN 2 WHEN N'C' = log.type THEN 3 WHEN N'K' = log.type THEN 4 WHEN N'R' = log.type THEN 5 END AS [LoginType],\r\n" +
            "log.sid AS [Sid],\r\n" +
            "CAST(sqllog.is_policy_checked AS bit) AS [PasswordPolicyEnforced],\r\n" +
            "CAST(sqllog.is_expiration_checked AS bit) AS [PasswordExpirationEnabled],\r\n" +
            "CAST(LOGINPROPERTY(log.name, N'IsMustChange') AS bit) AS [MustChangePassword],\r\n" +
            "ISNULL(c.name,N'') AS [Credential],\r\n" +
            "ISNULL(cert.name,N'') AS [Certificate],\r\n" +
            "ISNULL(ak.name,N'') AS [AsymmetricKey],\r\n" +
            "sqllog.password_hash AS [PwdHash]\r\n" +
            "FROM\r\n" +
            "sys.server_principals AS log\r\n" +
            "LEFT OUTER JOIN master.dbo.syslanguages AS l ON l.name = log.default_language_name\r\n" +
            "LEFT OUTER JOIN sys.server_permissions AS sp ON sp.grantee_principal_id = log.principal_id and sp.type = N'COSQ'\r\n" +
            "LEFT OUTER JOIN sys.sql_logins AS sqllog ON sqllog.principal_id = log.principal_id\r\n" +
            "LEFT OUTER JOIN sys.credentials AS c ON c.credential_id = log.credential_id\r\n" +
            "LEFT OUTER JOIN master.sys.certificates AS cert ON cert.sid = log.sid\r\n" +
            "LEFT OUTER JOIN master.sys.asymmetric_keys AS ak ON ak.sid = log.sid\r\n" +
            "WHERE\r\n" +
            "(log.type in ('U', 'G', 'S', 'C', 'K') AND log.principal_id not between 101 and 255 AND log.name <> N'##MS_AgentSigningCertificate##')";

        private string m_name = string.Empty;
        private string m_defDb = string.Empty;
        private string m_defLanguage = string.Empty;
        private string m_certificate = string.Empty;
        private string m_assymetricKey = string.Empty;
        /// <summary>
        /// Sized to the largest SID and password hash the reader copies; shorter values leave
        /// trailing zeros, which HexToString trims.
        /// </summary>
        private byte[] m_sid = new byte[85];
        private string m_creadential = string.Empty;
        private byte[] m_pwdHash = new byte[256];
        private bool m_is2005;
        private bool m_isNt;
        private int m_loginType;
        private bool m_isPwdMustChanged;
        private bool m_checkExpiration;
        private bool m_checkPolicy;

        public static void LoadLogins(Database database, Dictionary<string, LoginInfo> logins, bool isServer2005)
        {
            try
            {
                database.Connect();
                // Cleared only after Connect succeeds; a failed connection or read reaches the
                // caller.
                logins.Clear();
                
                if (isServer2005)
                    LoadLoginsFor2005(database, logins);
                else
                    LoadLoginsFor2000(database, logins);
            }
            finally
            {
                // Runs even after an exception, so the connection is never left open.
                database.CloseConnection();
            }
        }

        public void WriteScript(TextWriter writer, bool tranHandlig)
        {
            if (m_is2005)
                ScriptLogins2005(writer, tranHandlig);
            else
                ScriptLogins2000(writer);
        }

        private static void LoadLoginsFor2005(Database database, Dictionary<string, LoginInfo> logins)
        {
            using(SqlDataReader reader = (SqlDataReader)database.ExecuteReader(SQL_LOGINS_2005))
            {
                while(reader.Read())
                {
                    LoginInfo linfo = new LoginInfo();
                    linfo.m_is2005 = true;
                    // Rows without a name are skipped; a repeated name overwrites the earlier
                    // entry.
                    if (!reader.IsDBNull(0))
                    {
                        linfo.m_name = reader.GetString(0);
                        if (!reader.IsDBNull(1))
                            linfo.m_defLanguage = reader.GetString(1);
                        if (!reader.IsDBNull(2))
                            linfo.m_defDb = reader.GetString(2);
                        if (!reader.IsDBNull(3))
                            linfo.m_loginType = reader.GetInt32(3);
                        if (!reader.IsDBNull(4))
                            reader.GetBytes(4, 0, linfo.m_sid, 0, 85);
                        if (!reader.IsDBNull(5))
                            linfo.m_checkPolicy = reader.GetBoolean(5);
                        if (!reader.IsDBNull(6))
                            linfo.m_checkExpiration = reader.GetBoolean(6);
                        if (!reader.IsDBNull(7))
                            linfo.m_isPwdMustChanged = reader.GetBoolean(7);
                        if (!reader.IsDBNull(8))
                            linfo.m_creadential = reader.GetString(8);
                        if (!reader.IsDBNull(9))
                            linfo.m_certificate = reader.GetString(9);
                        if (!reader.IsDBNull(10))
                            linfo.m_assymetricKey = reader.GetString(10);
                        if (!reader.IsDBNull(11))
                            reader.GetBytes(11, 0, linfo.m_pwdHash, 0, 256);
                        logins[linfo.m_name] = linfo;
                    }
                }
            }
        }

        private static void LoadLoginsFor2000(Database database, Dictionary<string, LoginInfo> logins)
        {
            using (SqlDataReader reader = (SqlDataReader)database.ExecuteReader(SQL_LOGINS))
            {
                while(reader.Read())
                {
                    LoginInfo linfo = new LoginInfo();
                    linfo.m_is2005 = false;
                    if (!reader.IsDBNull(0))
                    {
                        linfo.m_name = reader.GetString(0);
                        if (!reader.IsDBNull(1))
                            linfo.m_defLanguage = reader.GetString(1);
                        if (!reader.IsDBNull(2))
                            linfo.m_defDb = reader.GetString(2);
                        if (!reader.IsDBNull(3))
                        {
                            // isntname may not read as Int32; a failed read leaves the login
                            // treated as a SQL login.
                            try { linfo.m_isNt = reader.GetInt32(3) > 0; }
                            catch { }
                        }
                        logins[linfo.m_name] = linfo;
                    }
                }
            }
        }

        private static string HexToString(byte[] bytes)
        {
            int len = 0;
            for (int i = 0; i < bytes.Length; ++i)
            {
                // Scans from the end for the last non-zero byte, e.g. {0x01,0x02,0x00,0x00} gives
                // "0x0102"; an all-zero buffer yields just "0x". Trailing zeros that belong to the
                // value are lost too.
                if (bytes[bytes.Length - i - 1] != 0)
                {
                    len = bytes.Length - i;
                    break;
                }
            }
            StringBuilder sb = new StringBuilder("0x");
            for (int i = 0; i < len; ++i)
                sb.Append(bytes[i].ToString("X2"));
            return sb.ToString();
        }

        private void ScriptLogins2000(TextWriter writer)
        {
            ScriptHeader(writer);
            if (m_isNt)
            {
                writer.WriteLine("BEGIN");
                // Names are embedded in N'...' literals, so single quotes are doubled.
                writer.WriteLine("\tEXEC sp_grantlogin N'{0}'", m_name.Replace("'", "''"));
                if (m_defDb.Trim().Length>0)
                    writer.WriteLine("\tEXEC sp_defaultdb N'{0}', N'{1}'", m_name.Replace("'", "''"), m_defDb.Replace("'", "''"));
                if (m_defLanguage.Trim().Length>0)
                    writer.WriteLine("\tEXEC sp_defaultlanguage N'{0}', N'{1}'", m_name.Replace("'", "''"), m_defLanguage.Replace("'", "''"));
                writer.WriteLine("END");
            }
            else
            {
                writer.WriteLine("BEGIN");
                writer.WriteLine("\tDECLARE @logindb nvarchar(132), @loginlang nvarchar(132)");
                writer.WriteLine("\tSELECT @logindb = N'{0}', @loginlang = N'{1}'", m_defDb.Replace("'","''"), m_defLanguage.Replace("'", "''"));
                // The generated batch falls back to master when the default database does not
                // exist on the target server.
                writer.WriteLine("\tIF @logindb IS NULL OR NOT EXISTS(SELECT * FROM master..sysdatabases WHERE name = @logindb)");
                writer.WriteLine("\tSELECT @logindb = N'master'");
                writer.WriteLine("\tIF @loginlang IS NULL OR (NOT EXISTS(SELECT * FROM master..syslanguages WHERE name = @loginlang) AND @loginlang <> N'us_english')");
                writer.WriteLine("\tSELECT @loginlang = @@language");
                // The password is not read from the source server, so the generated script always
                // uses this fixed value.
                writer.WriteLine("\tEXEC sp_addlogin N'{0}', N'p@sswoRd', @logindb, @loginlang", m_name.Replace("'", "''"));
                writer.WriteLine("END");
            }
            writer.WriteLine("GO");
        }

        private void ScriptLogins2005(TextWriter writer, bool tranHandlig)
        {
            ScriptHeader(writer);
            // Types not listed here, such as 5, produce only the header and GO, with no CREATE
            // statement.
            switch (m_loginType)
            {
                case 0: //SqlLoginType.WindowsUser:
                case 1: //SqlLoginType.WindowsGroup:
                    // Bracketed identifiers escape "]" by doubling it.
                    writer.WriteLine("CREATE LOGIN [{0}] FROM WINDOWS", m_name.Replace("]", "]]"));
                    // Empty database or language values from ISNULL produce empty brackets here.
                    writer.WriteLine("\tWITH DEFAULT_DATABASE = [{0}], DEFAULT_LANGUAGE = [{1}]", m_defDb.Replace("]", "]]"), m_defLanguage.Replace("]", "]]"));
                    break;
                case 2: //SqlLoginType.SqlLogin:
                    writer.WriteLine("CREATE LOGIN [{0}] WITH", m_name.Replace("]", "]]"));
                    writer.WriteLine("\tPASSWORD = {0} HASHED{1},", HexToString(m_pwdHash), m_isPwdMustChanged ? " MUST_CHANGE" : string.Empty);
                    writer.WriteLine("\tSID = {0},", HexToString(m_sid));
                    writer.WriteLine("\tDEFAULT_DATABASE = [{0}],", m_defDb.Replace("]", "]]"));
                    writer.WriteLine("\tDEFAULT_LANGUAGE = [{0}],", m_defLanguage.Replace("]", "]]"));
                    writer.WriteLine("\tCHECK_EXPIRATION = {0},", m_checkExpiration ? "ON" : "OFF");
                    // Write rather than WriteLine so an optional CREDENTIAL clause can follow
                    // after a comma; the WriteLine after the if ends the statement either way.
                    writer.Write("\tCHECK_POLICY = {0}", m_checkPolicy ? "ON" : "OFF");
                    if (!string.IsNullOrEmpty(m_creadential))
                    {
                        writer.WriteLine(",");
                        writer.Write("\tCREDENTIAL = [{0}]", m_creadential.Replace("]", "]]"));
                    }
                    writer.WriteLine();
                    break;
                case 3: //SqlLoginType.Certificate:
                    writer.WriteLine("CREATE LOGIN [{0}] FROM CERTIFICATE [{1}]", m_name.Replace("]", "]]"), m_certificate.Replace("]", "]]"));
                    break;
                case 4: //SqlLoginType.AsymetricKey:
                    writer.WriteLine("CREATE LOGIN [{0}] FROM ASYMMETRIC KEY [{1}]", m_name.Replace("]", "]]"), m_assymetricKey.Replace("]", "]]"));
                    break;
            }
            writer.WriteLine("GO");
            if (tranHandlig)
            {
                writer.WriteLine();
                // Must follow its own GO: when the CREATE batch failed or no transaction is open,
                // it rolls back and turns on NOEXEC so later batches in the script are compiled
                // but not run.
                writer.WriteLine("IF @@ERROR<>0 OR @@TRANCOUNT=0 BEGIN IF @@TRANCOUNT>0 ROLLBACK SET NOEXEC ON END");
                writer.WriteLine("GO");
                writer.WriteLine();
            }
        }

        private void ScriptHeader(TextWriter writer)
        {
            if (ScriptProject.Instance.Options.IsComments)
                writer.WriteLine("-- Create Login {0}", m_name);
            if (ScriptProject.Instance.Options.IsCommentsPrint)
                writer.WriteLine("Print 'Create Login {0}'", m_name.Replace("'", "''"));
        }
    }
}
