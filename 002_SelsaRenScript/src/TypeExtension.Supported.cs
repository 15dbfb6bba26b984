using System.Collections.Generic;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Script
{
    public partial class TypeExtension
    {
        /// <summary>
        /// The object types that a server of the given version (SQL Server's major version × 10: 80, 90,
        /// 100, 110 …) can hold, in the order of their display names.
        /// </summary>
        internal static SqlObjClass[] GetSupprortedTypes(int serverVersion)
        {
            List<SqlObjClass> types = new List<SqlObjClass>
            {
                SqlObjClass.SQLDEFAULT, SqlObjClass.SQLFUNCTION, SqlObjClass.SQLPROCEDURE, SqlObjClass.SQLROLE,
                SqlObjClass.SQLRULE, SqlObjClass.SQLTABLE, SqlObjClass.SQLTRIGGER, SqlObjClass.SQLTYPE,
                SqlObjClass.SQLUSER, SqlObjClass.SQLVIEW, SqlObjClass.SQLAQ
            };
            if (serverVersion >= 90)
            {
                types.AddRange(new[]
                {
                    SqlObjClass.SQLASSEMBLY, SqlObjClass.SQLCONTRACT, SqlObjClass.SQLCREDENTIAL, SqlObjClass.SQLDDLTRIGGER,
                    SqlObjClass.SQLEVENTNOTIF, SqlObjClass.SQLFTCAT, SqlObjClass.SQLMSGTYPE, SqlObjClass.SQLPARTFUNC,
                    SqlObjClass.SQLPARTSCHEME, SqlObjClass.SQLQUEUE, SqlObjClass.SQLREMOTESVC, SqlObjClass.SQLROUTE,
                    SqlObjClass.SQLSCHEMA, SqlObjClass.SQLSERVICE, SqlObjClass.SQLSYNONYM, SqlObjClass.SQLXMLSC
                });
            }
            if (serverVersion >= 100)
            {
                types.Add(SqlObjClass.SQLFTSLIST);
            }
            if (serverVersion >= SelsaRen.Common.Db.SqlCommon.VERSION_2012)
            {
                types.Add(SqlObjClass.SQLSEARCHPROPLIST);
                types.Add(SqlObjClass.SQLSEQUENCE);
            }
            types.Sort((a, b) => string.CompareOrdinal(ConvertSqlToDataType(a), ConvertSqlToDataType(b)));
            return types.ToArray();
        }
    }

    /// <summary>
    /// The display name and image of an object type, called on the type itself.
    /// </summary>
    internal static class SqlObjClassExtension
    {
        internal static string ConvertSqlToDataType(this SqlObjClass type)
        {
            return TypeExtension.ConvertSqlToDataType(type);
        }

        internal static System.Drawing.Image ConvertSqlToImage(this SqlObjClass type)
        {
            return TypeExtension.ConvertSqlToImage(type);
        }
    }
}
