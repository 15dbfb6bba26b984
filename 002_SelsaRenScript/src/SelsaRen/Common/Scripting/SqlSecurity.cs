using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// A schema (SQL Server 2005 and later): CREATE SCHEMA ... AUTHORIZATION.
    /// </summary>
    public class Sql2005Schema : SqlObject
    {
        public Sql2005Schema(Scripting scripting, string name, string ownerName)
            : base(scripting, SqlObjClass.Schema, string.Empty, name)
        {
            OwnerName = ownerName;
        }

        /// <summary>The principal that owns the schema.</summary>
        public string OwnerName { get; set; }

        public override string ObjectClassName
        {
            get { return "Schema"; }
        }

        public override string ExistsStatement
        {
            get { return string.Format("EXISTS(SELECT * FROM sys.schemas WHERE [name] = N{0})", Formater.SqlQuoted(Name)); }
        }

        protected override bool MustStartBatch
        {
            get { return true; }
        }

        public override string CreateStatement()
        {
            return string.Format("CREATE SCHEMA {0}{1}", Formater.SquareQuoted(Name),
                string.IsNullOrEmpty(OwnerName) ? string.Empty : " AUTHORIZATION " + Formater.SquareQuoted(OwnerName));
        }

        /// <summary>
        /// DROP SCHEMA; none for the built-in schemas (dbo, guest, sys, INFORMATION_SCHEMA), whose
        /// drop script is then the bare batch separator the callers take for "nothing to drop".
        /// </summary>
        public override string DropStatement()
        {
            return IsSystemObject ? string.Empty : base.DropStatement();
        }
    }

    /// <summary>
    /// A database user.
    /// </summary>
    public class SqlUser : SqlObject
    {
        public SqlUser(Scripting scripting, string name, string login)
            : base(scripting, SqlObjClass.User, string.Empty, name)
        {
            Login = login;
        }

        /// <summary>The server login the user maps to (empty for a user without login).</summary>
        public string Login { get; set; }
        public string DefaultSchema { get; set; }

        public override string ObjectClassName
        {
            get { return "User"; }
        }

        public override string ExistsStatement
        {
            get { return string.Format("EXISTS(SELECT * FROM sys.database_principals WHERE [name] = N{0})", Formater.SqlQuoted(Name)); }
        }

        public override string CreateStatement()
        {
            StringBuilder text = new StringBuilder("CREATE USER ").Append(Formater.SquareQuoted(Name));
            text.Append(string.IsNullOrEmpty(Login) ? " WITHOUT LOGIN" : " FOR LOGIN " + Formater.SquareQuoted(Login));
            if (!string.IsNullOrEmpty(DefaultSchema))
            {
                text.Append(" WITH DEFAULT_SCHEMA = ").Append(Formater.SquareQuoted(DefaultSchema));
            }
            return text.ToString();
        }
    }

    /// <summary>
    /// A user of SQL Server 2005 and later.
    /// </summary>
    public class Sql2005User : SqlUser
    {
        public Sql2005User(Scripting scripting, string name, string login)
            : base(scripting, name, login)
        {
        }
    }

    /// <summary>
    /// A database role with its members.
    /// </summary>
    public class SqlRole : SqlObject
    {
        private readonly Dictionary<string, string> m_members = new Dictionary<string, string>();

        public SqlRole(Scripting scripting, string name, string ownerName)
            : base(scripting, SqlObjClass.Role, string.Empty, name)
        {
            OwnerName = ownerName;
        }

        public string OwnerName { get; set; }

        /// <summary>Members by name (the value is the member's name too).</summary>
        public Dictionary<string, string> Members
        {
            get { return m_members; }
        }

        /// <summary>The names of the members.</summary>
        public ICollection<string> RoleMembers
        {
            get { return m_members.Keys; }
        }

        public override string ObjectClassName
        {
            get { return "Role"; }
        }

        public override string ExistsStatement
        {
            get
            {
                return string.Format("EXISTS(SELECT * FROM sys.database_principals WHERE [name] = N{0} AND [type] = 'R')",
                    Formater.SqlQuoted(Name));
            }
        }

        public override string CreateStatement()
        {
            return string.Format("CREATE ROLE {0}{1}", Formater.SquareQuoted(Name),
                string.IsNullOrEmpty(OwnerName) ? string.Empty : " AUTHORIZATION " + Formater.SquareQuoted(OwnerName));
        }

        /// <summary>
        /// CREATE ROLE (left out for the fixed roles, which exist everywhere), then its members.
        /// </summary>
        protected override void WriteCreate(StringBuilder text)
        {
            if (!IsSystemObject)
            {
                base.WriteCreate(text);
            }
            else
            {
                WritePermissions(text);
            }
            foreach (string member in m_members.Keys)
            {
                if (member != "dbo")
                {
                    text.AppendFormat("EXEC sp_addrolemember N{0}, N{1}", Formater.SqlQuoted(Name), Formater.SqlQuoted(member))
                        .Append(Formater.Delimiter);
                }
            }
        }

        /// <summary>Writes the IF (exists) line before a DROP when the options ask for checks.</summary>
        public void ScriptCheckBeforeDrop(TextWriter writer)
        {
            if (Formater.Options.CheckForExistence && Formater.Options.ScriptType != ObjectScriptType.Alter)
            {
                writer.Write("IF ({0})" + Formater.Cr, ExistsStatement);
            }
        }

        public void CreateExProperties(TextWriter writer)
        {
            StringBuilder text = new StringBuilder();
            WriteExProperties(text);
            writer.Write(text.ToString());
        }

        public void DropExProperties(TextWriter writer)
        {
            if (Formater.Options.IgnoreExtendedProperties)
            {
                return;
            }
            foreach (SqlExProperty property in ExProperties)
            {
                writer.Write(property.ScriptDrop(Formater) + Formater.Delimiter);
            }
        }

        public void DropPermissions(TextWriter writer)
        {
            if (Formater.Options.IgnorePermissions)
            {
                return;
            }
            foreach (string permission in Permissions)
            {
                writer.Write(SqlPermissions.Revoke(permission) + Formater.Delimiter);
            }
        }
    }

    /// <summary>
    /// A role of SQL Server 2005 and later, which scripts the parts of its DROP one by one.
    /// </summary>
    public class Sql2005Role : SqlRole
    {
        public Sql2005Role(Scripting scripting, string name, string ownerName)
            : base(scripting, name, ownerName)
        {
        }
    }

    /// <summary>
    /// An application role.
    /// </summary>
    public class SqlAppRole : Sql2005Role
    {
        public SqlAppRole(Scripting scripting, string name, string defaultSchema)
            : base(scripting, name, null)
        {
            ObjectClass = SqlObjClass.ApplicationRole;
            DefaultSchema = defaultSchema;
        }

        public string DefaultSchema { get; set; }

        public override string ObjectClassName
        {
            get { return "Application Role"; }
        }

        public override string ExistsStatement
        {
            get
            {
                return string.Format("EXISTS(SELECT * FROM sys.database_principals WHERE [name] = N{0} AND [type] = 'A')",
                    Formater.SqlQuoted(Name));
            }
        }

        /// <summary>
        /// The catalog keeps no password; the script sets a placeholder the user must change.
        /// </summary>
        public override string CreateStatement()
        {
            return string.Format("CREATE APPLICATION ROLE {0} WITH PASSWORD = N'<change password>'{1}", Formater.SquareQuoted(Name),
                string.IsNullOrEmpty(DefaultSchema) ? string.Empty : ", DEFAULT_SCHEMA = " + Formater.SquareQuoted(DefaultSchema));
        }
    }

    /// <summary>
    /// Turns the GRANT/DENY statements the loader makes into their REVOKE.
    /// </summary>
    public static class SqlPermissions
    {
        /// <summary>GRANT x ON y TO z / DENY x ON y TO z → REVOKE x ON y FROM z.</summary>
        public static string Revoke(string permission)
        {
            int space = permission.IndexOf(' ');
            int to = permission.LastIndexOf(" TO ");
            if (space < 0 || to < 0)
            {
                return permission;
            }
            return "REVOKE" + permission.Substring(space, to - space) + " FROM " + permission.Substring(to + 4);
        }
    }
}
