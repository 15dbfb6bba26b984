using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;

using SelsaRen.Common.Db;
using SelsaRen.Common.Misc;

namespace SelsaRen.Script.Core
{
    internal class LoginInfo
    {
        const string SQL_LOGINS = "SELECT loginname,language,dbname,isntname FROM master..syslogins";
        const string SQL_LOGINS_2005 = "SELECT\r\n" +
            "log.name AS [Name],\r\n" +
            "ISNULL(log.default_language_name,N'') AS [Language],\r\n" +
            "ISNULL(log.default_database_name, N'') AS [DefaultDatabase],\r\n"+
            "CASE WHEN N'U' = log.type THEN 0 WHEN N'G' = log.type THEN 1 WHEN N'S' = log.type THEN 2 "+
                "WHEN N'C' = log.type THEN 3 WHEN N'K' = log.type THEN 4 WHEN N'R' = log.type THEN 5 END AS [LoginType],\r\n" +
            "log.sid AS [Sid],\r\n"+
            "CAST(sqllog.is_policy_checked AS bit) AS [PasswordPolicyEnforced],\r\n"+
            "CAST(sqllog.is_expiration_checked AS bit) AS [PasswordExpirationEnabled],\r\n"+
            "CAST(LOGINPROPERTY(log.name, N'IsMustChange') AS bit) AS [MustChangePassword],\r\n"+
            "ISNULL(c.name,N'') AS [Credential],\r\n"+
            "ISNULL(cert.name,N'') AS [Certificate],\r\n"+
            "ISNULL(ak.name,N'') AS [AsymmetricKey],\r\n" +
            "sqllog.password_hash AS [PwdHash]\r\n" +
            "FROM\r\n" +
            "sys.server_principals AS log\r\n"+
            "LEFT OUTER JOIN master.dbo.syslanguages AS l ON l.name = log.default_language_name\r\n"+
            "LEFT OUTER JOIN sys.server_permissions AS sp ON sp.grantee_principal_id = log.principal_id and sp.type = N'COSQ'\r\n"+
            "LEFT OUTER JOIN sys.sql_logins AS sqllog ON sqllog.principal_id = log.principal_id\r\n"+
            "LEFT OUTER JOIN sys.credentials AS c ON c.credential_id = log.credential_id\r\n"+
            "LEFT OUTER JOIN master.sys.certificates AS cert ON cert.sid = log.sid\r\n"+
            "LEFT OUTER JOIN master.sys.asymmetric_keys AS ak ON ak.sid = log.sid\r\n"+
            "WHERE\r\n"+
            "(log.type in ('U', 'G', 'S', 'C', 'K') AND log.principal_id not between 101 and 255 AND log.name <> N'##MS_AgentSigningCertificate##')";
        string m_name = string.Empty;
        string m_defDb = string.Empty;
        string m_defLanguage = string.Empty;
        string m_certificate = string.Empty;
        string m_assymetricKey = string.Empty;
        /// <summary>
        /// The buffers are sized 85 and 256 bytes, and GetBytes copies at most that many bytes into
        /// them. HexToString trims the trailing zero bytes that stay unfilled.
        /// </summary>
        byte[] m_sid = new byte[85];
        string m_creadential = string.Empty;
        byte[] m_pwdHash = new byte[256];
        bool m_is2005 = false;
        bool m_isNt;
        int m_loginType;
        bool m_isPwdMustChanged;
        bool m_checkExpiration;
        bool m_checkPolicy;

        /// <summary>
        /// The dictionary is cleared only after Connect succeeds; a failed connect or read reaches
        /// the caller.
        /// </summary>
        public static void LoadLogins(Database database,
                                    Dictionary<string, LoginInfo> logins,
                                    bool isServer2005)
        {
            try
            {
                database.Connect();
                logins.Clear();
                if (isServer2005)
                {
                    LoadLoginsFor2005(database, logins);
                }
                else
                {
                    LoadLoginsFor2000(database, logins);
                }
            }
            finally
            {
                database.CloseConnection();
            }
        }

        public void WriteScript(TextWriter writer, bool tranHandlig)
        {
            if (m_is2005)
            {
                ScriptLogins2005(writer, tranHandlig);
            }
            else
            {
                ScriptLogins2000(writer);
            }
        }

        private static void LoadLoginsFor2005(Database database, Dictionary<string, LoginInfo> logins)
        {
            using(SqlDataReader reader = database.ExecuteReader(SQL_LOGINS_2005))
            {
                while(reader.Read())
                {
                    LoginInfo login = new LoginInfo();
                    login.m_is2005 = true;
                    if (!reader.IsDBNull(0))
                    {
                        login.m_name = reader.GetString(0);
                        if (!reader.IsDBNull(1)) login.m_defLanguage = reader.GetString(1);
                        if (!reader.IsDBNull(2)) login.m_defDb = reader.GetString(2);
                        if (!reader.IsDBNull(3)) login.m_loginType = reader.GetInt32(3);
                        if (!reader.IsDBNull(4)) reader.GetBytes(4, 0, login.m_sid, 0, 85);
                        if (!reader.IsDBNull(5)) login.m_checkPolicy = reader.GetBoolean(5);
                        if (!reader.IsDBNull(6)) login.m_checkExpiration = reader.GetBoolean(6);
                        if (!reader.IsDBNull(7)) login.m_isPwdMustChanged = reader.GetBoolean(7);
                        if (!reader.IsDBNull(8)) login.m_creadential = reader.GetString(8);
                        if (!reader.IsDBNull(9)) login.m_certificate = reader.GetString(9);
                        if (!reader.IsDBNull(10)) login.m_assymetricKey = reader.GetString(10);
                        if (!reader.IsDBNull(11)) reader.GetBytes(11, 0, login.m_pwdHash, 0, 256);

                        // Logins are keyed by name, so a later row with the same name replaces the
                        // earlier one.
                        logins[login.m_name] = login;
                    }
                }
            }
        }

        private static void LoadLoginsFor2000(Database database, Dictionary<string, LoginInfo> logins)
        {
            using (SqlDataReader reader = database.ExecuteReader(SQL_LOGINS))
            {
                while (reader.Read())
                {
                    LoginInfo login = new LoginInfo();
                    login.m_is2005 = false;
                    if (!reader.IsDBNull(0))
                    {
                        login.m_name = reader.GetString(0);
                        if (!reader.IsDBNull(1)) login.m_defLanguage = reader.GetString(1);
                        if (!reader.IsDBNull(2)) login.m_defDb = reader.GetString(2);
                        if (!reader.IsDBNull(3))
                        {
                            try
                            {
                                login.m_isNt = reader.GetInt32(3) > 0;
                            }
                            catch {}
                        }

                        logins[login.m_name] = login;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the bytes as an upper-case hex literal with trailing zero bytes dropped, e.g.
        /// {0x01,0xAB,0,0} gives "0x01AB". An all-zero array gives just "0x".
        /// </summary>
        private static string HexToString(byte[] bytes)
        {
            // trim zero end
            int nStrlength = 0;
            for(int i=0;i<bytes.Length;i++)
            {
                if(bytes[bytes.Length-i-1]!=0)
                {
                    nStrlength = bytes.Length-i;
                    break;
                }
            }
            StringBuilder s = new StringBuilder("0x");
            for(int i=0;i<nStrlength;i++)
            {
                s.Append(bytes[i].ToString("X2"));
            }

            return s.ToString();

        }

        private void ScriptLogins2000(TextWriter writer)
        {
            ScriptHeader(writer);
            if (m_isNt)
            {
                writer.WriteLine("BEGIN");
                writer.WriteLine("\tEXEC sp_grantlogin N'{0}'", m_name.Replace("'", "''"));
                if (m_defDb.Trim().Length > 0)
                {
                    writer.WriteLine("\tEXEC sp_defaultdb N'{0}', N'{1}'", m_name.Replace("'", "''"), m_defDb.Replace("'", "''"));
                }
                if (m_defLanguage.Trim().Length > 0)
                {
                    writer.WriteLine("\tEXEC sp_defaultlanguage N'{0}', N'{1}'", m_name.Replace("'", "''"), m_defLanguage.Replace("'", "''"));
                }
                writer.WriteLine("END");
            }
            else
            {
                writer.WriteLine("BEGIN");
                writer.WriteLine("\tDECLARE @logindb nvarchar(132), @loginlang nvarchar(132)");
                writer.WriteLine("\tSELECT @logindb = N'{0}', @loginlang = N'{1}'", m_defDb.Replace("'", "''"), m_defLanguage.Replace("'", "''"));
                // A missing default database falls back to master, and an unknown language falls
                // back to the session language, so sp_addlogin does not fail on them.
                writer.WriteLine("\tIF @logindb IS NULL OR NOT EXISTS(SELECT * FROM master..sysdatabases WHERE name = @logindb)");
                writer.WriteLine("\tSELECT @logindb = N'master'");
                writer.WriteLine("\tIF @loginlang IS NULL OR (NOT EXISTS(SELECT * FROM master..syslanguages WHERE name = @loginlang) AND @loginlang <> N'us_english')");
                writer.WriteLine("\tSELECT @loginlang = @@language");
                // The 2000 path does not read the password, so SQL logins are created with this
                // fixed literal password.
                writer.WriteLine("\tEXEC sp_addlogin N'{0}', N'p@sswoRd', @logindb, @loginlang", m_name.Replace("'", "''"));
                writer.WriteLine("END");
            }
            writer.WriteLine("GO");
        }

        private void ScriptLogins2005(TextWriter writer, bool tranHandlig)
        {
            ScriptHeader(writer);
            // LoginType follows the CASE in SQL_LOGINS_2005: 0 and 1 are Windows, 2 is SQL, 3 is
            // certificate, 4 is asymmetric key. Any other value writes only the header and GO.
            switch(m_loginType)
            {
                case 0:
                case 1: // windows
                    // Names are escaped by doubling "]" because they sit inside bracketed
                    // identifiers, e.g. a]b becomes [a]]b].
                    writer.WriteLine("CREATE LOGIN [{0}] FROM WINDOWS",m_name.Replace("]","]]")); 
                    writer.WriteLine("\tWITH DEFAULT_DATABASE = [{0}], DEFAULT_LANGUAGE = [{1}]", 
                            m_defDb.Replace("]","]]"),
                            m_defLanguage.Replace("]", "]]"));
                    break;
                case 2: // sql login
                    {
                        writer.WriteLine("CREATE LOGIN [{0}] WITH", m_name.Replace("]", "]]"));
                        writer.WriteLine("\tPASSWORD = {0} HASHED{1},", HexToString(m_pwdHash), m_isPwdMustChanged ? " MUST_CHANGE" : string.Empty);
                        writer.WriteLine("\tSID = {0},", HexToString(m_sid));
                        writer.WriteLine("\tDEFAULT_DATABASE = [{0}],", m_defDb.Replace("]", "]]"));
                        writer.WriteLine("\tDEFAULT_LANGUAGE = [{0}],", m_defLanguage.Replace("]", "]]"));
                        writer.WriteLine("\tCHECK_EXPIRATION = {0},", m_checkExpiration ? "ON" : "OFF");
                        // Write is used instead of WriteLine so that the comma for an optional
                        // CREDENTIAL clause can follow on the same line.
                        writer.Write("\tCHECK_POLICY = {0}", m_checkPolicy ? "ON" : "OFF");
                        if(!string.IsNullOrEmpty(m_creadential))
                        {
                            writer.WriteLine(",");
                            writer.Write("\tCREDENTIAL = [{0}]", m_creadential.Replace("]", "]]"));
                        }
                        writer.WriteLine();
                        break;
                    }
                case 3: // certificate mapped
                    writer.WriteLine("CREATE LOGIN [{0}] FROM CERTIFICATE [{1}]",
                        m_name.Replace("]", "]]"),
                        m_certificate.Replace("]", "]]"));
                    break;
                case 4: // asymmetric key mapped
                    writer.WriteLine("CREATE LOGIN [{0}] FROM ASYMMETRIC KEY [{1}]",
                        m_name.Replace("]", "]]"),
                        m_assymetricKey.Replace("]", "]]"));
                    break;
            }

            writer.WriteLine("GO");
            if (tranHandlig)
            {
                writer.WriteLine();
                // Once one batch fails, this turns on NOEXEC, so every later batch is compiled but
                // not run.
                writer.WriteLine("IF @@ERROR<>0 OR @@TRANCOUNT=0 BEGIN IF @@TRANCOUNT>0 ROLLBACK SET NOEXEC ON END");
                writer.WriteLine("GO");
                writer.WriteLine();
            }
        }

        private void ScriptHeader(TextWriter writer)
        {
            if (ScriptProject.Instance.Options.IsComments)
            {
                // The raw name goes into a line comment. The PRINT text below doubles single
                // quotes because it is a string literal.
                writer.WriteLine("-- Create Login {0}", m_name);
            }
            if (ScriptProject.Instance.Options.IsCommentsPrint)
            {
                writer.WriteLine("Print 'Create Login {0}'", m_name.Replace("'","''"));
            }
        }
    }
}
