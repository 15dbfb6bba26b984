using System;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// The kinds of database objects the engine loads and scripts, one bit each so that sets of
    /// kinds (filters, load lists) combine with |. Several names stand for the same kind (singular,
    /// plural and catalog spellings the callers use). ToString gives the kind's own name (Table,
    /// View, Procedure ...), which the flags formatting takes from the last name declared for a
    /// value: so each kind's own name comes after its other spellings, and the values go upwards.
    /// </summary>
    [Flags]
    public enum SqlObjClass : ulong
    {
        #region Kinds

        None = 0,

        Tables = Table, TABLES = Table, SQLTABLE = Table, DAG_TABLE = Table, Table_REG = Table,
        Table = 1UL << 0,

        sqlServerRole = DatabaseRole,
        DatabaseRole = 1UL << 1,

        Views = View, ObjClass_View = View, ObjClass_View_SchemaBound = View, VIEWS = View, SQLVIEW = View, DAG_VIEW = View, View_REG = View, view = View,
        View = 1UL << 2,

        Procedures = Procedure, PROCEDURES = Procedure, SQLPROCEDURE = Procedure, DAG_PROCEDURE = Procedure,
        Proc = Procedure, StoreProc = Procedure, SQL_STORED_PROC = Procedure,
        StoredProcedure_REG = Procedure, storedProcedure = Procedure,
        Procedure = 1UL << 3,

        Functions = Function, FUNCTIONS = Function, SQLFUNCTION = Function, DAG_FUNC = Function,
        ScalarFunction = Function, Function_SCALAR = Function,
        Function = 1UL << 4,

        Schemas = Schema, SCHEMAS = Schema, SQLSCHEMA = Schema, DAG_YUKON_SCHEMA = Schema, sqlSchema = Schema,
        Sql2005Schema = Schema,
        Schema = 1UL << 5,

        Defaults = Default, DEFAULTS = Default, SQLDEFAULT = Default, DAG_DEFAULT = Default,
        Default = 1UL << 6,

        Rules = Rule, RULES = Rule, SQLRULE = Rule, DAG_RULE = Rule,
        Rule = 1UL << 7,

        DataType = UserDataType, DataTypes = UserDataType, DATATYPES = UserDataType, SQLTYPE = UserDataType,
        DAG_UDT = UserDataType, Type = UserDataType, Types = UserDataType,
        UserDataType = 1UL << 8,

        Users = User, ObjClass_User = User, USERS = User, SQLUSER = User, DAG_USER = User, user = User, DBO_USER = User,
        User = 1UL << 9,

        ApplicationRoles = ApplicationRole, appRole = ApplicationRole, SQLAQ = ApplicationRole,
        DAG_APP_ROLE = ApplicationRole,
        ApplicationRole = 1UL << 10,

        Procedure_ExtendedStp = ExtProc, StoredProcedure_EXTENDED = ExtProc,
        ExtProc = 1UL << 11,

        Triggers = Trigger, TRIGGERS = Trigger, SQLTRIGGER = Trigger, DAG_DML_TRIGGER = Trigger, Trigger_REG = Trigger,
        Trigger = 1UL << 12,

        /// <summary>A database role: the engine loads database roles under this kind, so the
        /// program's database-role spellings (the load wizard's type list) name it too.</summary>
        Roles = Role, ROLES = Role, SQLROLE = Role, DAG_ROLE = Role, role = Role, DBRole = Role, Database_Role = Role,
        Role = 1UL << 13,

        FullTextCatalog = FulltextCatalog, FulltextCatalogs = FulltextCatalog, FULLTEXTCATALOG = FulltextCatalog,
        SQLFTCAT = FulltextCatalog, DAG_YUKON_FULLTEXT_CATALOG = FulltextCatalog,
        FulltextCatalog = 1UL << 14,

        Synonyms = Synonym, SYNONYMS = Synonym, SQLSYNONYM = Synonym, DAG_YUKON_SYNONYM = Synonym,
        Synonym = 1UL << 15,

        Credentials = Credential, CREDENTIAL = Credential, SQLCREDENTIAL = Credential, DAG_YUKON_CREDENTIAL = Credential,
        Credential = 1UL << 16,

        XmlSchemaCollections = XmlSchemaCollection, XML_SCHEMA_COLLECTION = XmlSchemaCollection,
        SQLXMLSC = XmlSchemaCollection, DAG_YUKON_XML_SCHEMA_COLLECTION = XmlSchemaCollection,
        XmlSchemaCollection = 1UL << 17,

        DDLTrigger = DdlTrigger, DdlTiggers = DdlTrigger, DDL_TRIGGER = DdlTrigger, SQLDDLTRIGGER = DdlTrigger,
        Trigger_DDL = DdlTrigger, DAG_YUKON_SERVICE_DDL_TRIGGER = DdlTrigger,
        DdlTrigger = 1UL << 18,

        PartitionFunctions = PartitionFunction, PARTITION_FUNCTION = PartitionFunction, SQLPARTFUNC = PartitionFunction,
        DAG_YUKON_PARTITION_FUNCTION = PartitionFunction,
        PartitionFunction = 1UL << 19,

        PartitionSchemes = PartitionScheme, PartitionSchema = PartitionScheme, PARTITION_SCHEME = PartitionScheme,
        SQLPARTSCHEME = PartitionScheme, DAG_YUKON_PARTITION_SCHEME = PartitionScheme,
        PartitionScheme = 1UL << 20,

        Services = Service, SERVICE = Service, SQLSERVICE = Service, DAG_YUKON_SERVICE_SERVICE = Service,
        RemoteService = Service,
        Service = 1UL << 21,

        Routes = Route, ROUTE = Route, SQLROUTE = Route, DAG_YUKON_SERVICE_ROUTE = Route, ServiceRoute = Route,
        Route = 1UL << 22,

        MessageTypes = MessageType, MESSAGE_TYPE = MessageType, SQLMSGTYPE = MessageType,
        DAG_YUKON_SERVICE_MSG_TYPE = MessageType,
        MessageType = 1UL << 23,

        Queues = Queue, QUEUE = Queue, SQLQUEUE = Queue, DAG_YUKON_SERVICE_QUEUE = Queue,
        Queue = 1UL << 24,

        Contracts = Contract, CONTRACT = Contract, SQLCONTRACT = Contract, DAG_YUKON_CONTRACT = Contract,
        Contract = 1UL << 25,

        Assemblies = Assembly, ASSEMBLY = Assembly, SQLASSEMBLY = Assembly, AssemblyAssembly = Assembly,
        DAG_YUKON_ASSEMBLY = Assembly,
        Assembly = 1UL << 26,

        EventNotifications = EventNotification, EVENT_NOTIFICATION = EventNotification, SQLEVENTNOTIF = EventNotification,
        EventNotificationDatabase = EventNotification, DAG_YUKON_SERVICE_EVENT_NOTIFY = EventNotification,
        EventNotification = 1UL << 27,

        LoginSqlServer = Login, LoginWindows = Login,
        Login = 1UL << 28,

        RemoteServiceBindings = RemoteServiceBinding, REMOTE_SERVICE_BINDING = RemoteServiceBinding,
        SQLREMOTESVC = RemoteServiceBinding, DAG_YUKON_SERVICE_REMOTE_SERVICE_BINDING = RemoteServiceBinding,
        RemoteServiceBinding = 1UL << 29,

        FulltextStopList = FullTextStopList, FulltextStopLists = FullTextStopList, FulltextStoplist = FullTextStopList,
        FULLTEXT_STOPLIST = FullTextStopList, SQLFTSLIST = FullTextStopList, DAG_YUKON_FULLTEXT_STOPLIST = FullTextStopList,
        FullTextStopList = 1UL << 30,

        SearchPropertyLists = SearchPropertyList, SEARCH_PROPERTY_LIST = SearchPropertyList,
        SQLSEARCHPROPLIST = SearchPropertyList, DAG_YUKON_SEARCH_PROPERTY_LIST = SearchPropertyList,
        SearchPropertyList = 1UL << 31,

        AsymmetricKeys = AsymmetricKey, Signature_ASYMMETRIC = AsymmetricKey, SignatureCounterSig_ASYMMETRIC = AsymmetricKey,
        AsymmetricKey = 1UL << 32,

        Certificate_SELF_SIGNED = Certificate, Certificate_SIGNED = Certificate,
        Certificate = 1UL << 33,

        LogFile = 1UL << 34,
        FileGroup2 = FileGroup,
        FileGroup = 1UL << 35,
        SelectiveXmlIndex = Index,
        Index = 1UL << 36,
        StatisticsObject = 1UL << 37,
        DefaultConstraint = 1UL << 38,
        DAG_YUKON_EXTENDED_PROPERTY = ExtendedProperty,
        ExtendedProperty = 1UL << 39,
        Database = 1UL << 40,
        ServerRoot = 1UL << 41,
        ServerDdlTrigger = 1UL << 42,
        Sequences = Sequence, SEQUENCE = Sequence, SQLSEQUENCE = Sequence, DAG_YUKON_SEQUENCE = Sequence,
        Sequence = 1UL << 43,
        SecurityPolicy = 1UL << 44,
        DAG_YUKON_EXTERNAL_DATA_SOURCE = ExternalDataSource,
        ExternalDataSource = 1UL << 45,
        DAG_YUKON_EXTERNAL_FILE_FORMAT = ExternalFileFormat,
        ExternalFileFormat = 1UL << 46,
        EncryptKey_MASTER = 1UL << 47,
        SignatureCounterSig_SYMMETRIC = Signature_SYMMETRIC,
        Signature_SYMMETRIC = 1UL << 48,

        /// <summary>Multi-statement table-valued function.</summary>
        MultiFunction = TableFunction, Function_TABLE = TableFunction,
        TableFunction = 1UL << 49,

        /// <summary>Inline table-valued function.</summary>
        Function_INLINE = InlineFunction,
        SQL_INLINE_TABLE_VAL_FUN = InlineFunction,
        InlineFunction = 1UL << 50,

        /// <summary>
        /// The kinds a structure row writes outside the structure transaction. The engine loads
        /// T-SQL procedures and functions under Procedure and Function, so it reports none of
        /// these: its modules are ordered by dependency inside the transaction, after their schemas.
        /// </summary>
        StoredProcedure = 1UL << 51,
        ClrStoredProcedure = 1UL << 52,
        TableValuedFunction = 1UL << 53,
        InlineTableValuedFunction = 1UL << 54,
        ClrTableValuedFunction = 1UL << 55,
        Aggregate = CLRAggregateFunction,
        CLRAggregateFunction = 1UL << 56,

        /// <summary>
        /// Marker of an object of no listed kind (columns, keys, constraints) and of "no match";
        /// None (0) is the empty set. Only one name may stand for 0: the flags formatting puts
        /// every other name of 0 in front of each value ("None, Table").
        /// </summary>
        Unknown = 1UL << 61,

        /// <summary>Marker of "every kind"; no single kind shares its bit. Below the top bit, so
        /// that Mono's XmlSerializer (which reads enum values as Int64) can write the options files.</summary>
        All = 1UL << 62,

        /// <summary>Every structure kind, with the All marker.</summary>
        AllStructure = All | Table | View | Procedure | Function | Schema | Default | Rule | UserDataType | User
            | ApplicationRole | Trigger | Role | FulltextCatalog | Synonym | Credential | XmlSchemaCollection | DdlTrigger
            | PartitionFunction | PartitionScheme | Service | Route | MessageType | Queue | Contract | Assembly
            | EventNotification | RemoteServiceBinding | FullTextStopList | SearchPropertyList | Sequence,

        #endregion
    }
}
