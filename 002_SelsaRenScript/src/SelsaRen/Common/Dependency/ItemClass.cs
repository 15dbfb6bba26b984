using System;

namespace SelsaRen.Common.Dependency
{
    /// <summary>
    /// The kinds of objects the parser reports, one bit each.
    /// </summary>
    [Flags]
    public enum ItemClass : long
    {
        Unknown = 0,
        Tables = 1L << 0,
        Views = 1L << 1,
        Procedures = 1L << 2,
        Functions = 1L << 3,
        Triggers = 1L << 4,
        Defaults = 1L << 5,
        DefaultsData = 1L << 6,
        Rules = 1L << 7,
        DataType = 1L << 8,
        DataTypes = 1L << 9,
        Users = 1L << 10,
        Roles = 1L << 11,
        ApplicationRoles = 1L << 12,
        Schemas = 1L << 13,
        Synonyms = 1L << 14,
        XmlSchemaCollections = 1L << 15,
        Assemblies = 1L << 16,
        AsymmetricKeys = 1L << 17,
        Contracts = 1L << 18,
        Credentials = 1L << 19,
        DdlTriggers = 1L << 20,
        EventNotifi = 1L << 21,
        FulltextCatalogs = 1L << 22,
        FullTextStoplists = 1L << 23,
        MessageType = 1L << 24,
        PartitionFunctions = 1L << 25,
        PartitionSchemes = 1L << 26,
        Queues = 1L << 27,
        RemoteServiceBindings = 1L << 28,
        Routes = 1L << 29,
        Services = 1L << 30,
        SearchPropertyLists = 1L << 31,
        Sequences = 1L << 32,
        ObjType_Rule = Rules,
        ObjType_Default = DefaultsData,
        ObjType_DefaultConstraint = 1L << 40,
        ObjType_ForeignKeyConstraint = 1L << 41,
        ObjType_ScalarFunction = 1L << 42,
        ObjType_Database = 1L << 43,
        ObjType_RemoteDatabase = 1L << 44,
        ObjType_LinkedServer = 1L << 45,
        ObjType_ExternalServer = 1L << 46
    }

    /// <summary>How a name is delimited when the parser writes it.</summary>
    public enum QuoteType
    {
        None,
        Brackets,
        DoubleQuotes
    }

    /// <summary>Which names the parser delimits.</summary>
    public enum DelimitingRule
    {
        /// <summary>Only the names identical to the handled object's name.</summary>
        ByIdentical,
        All
    }

    /// <summary>A failure of the parser.</summary>
    public class BaseException : Exception
    {
        public BaseException(string message) : base(message)
        {
        }
    }
}
