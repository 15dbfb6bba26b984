using System;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// The kinds of database objects the engine loads and scripts, one bit each so that sets of
    /// kinds (filters, load lists) combine with |. Several names stand for the same kind (singular,
    /// plural and catalog spellings the callers use); ToString gives one name per kind.
    /// </summary>
    [Flags]
    public enum SqlObjClass : ulong
    {
        #region Kinds

        Unknown = 0,
        None = 0,

        Table = 1UL << 0,
        Tables = Table, TABLES = Table, SQLTABLE = Table, DAG_TABLE = Table, Table_REG = Table,

        DatabaseRole = 1UL << 1,
        sqlServerRole = DatabaseRole, DBRole = DatabaseRole, Database_Role = DatabaseRole,

        View = 1UL << 2,
        Views = View, ObjClass_View = View, ObjClass_View_SchemaBound = View, VIEWS = View, SQLVIEW = View, DAG_VIEW = View, View_REG = View, view = View,

        Procedure = 1UL << 3,
        Procedures = Procedure, PROCEDURES = Procedure, SQLPROCEDURE = Procedure, DAG_PROCEDURE = Procedure,
        Proc = Procedure, StoreProc = Procedure, SQL_STORED_PROC = Procedure,
        StoredProcedure_REG = Procedure, storedProcedure = Procedure,

        Function = 1UL << 4,
        Functions = Function, FUNCTIONS = Function, SQLFUNCTION = Function, DAG_FUNC = Function,
        ScalarFunction = Function, Function_SCALAR = Function,

        Schema = 1UL << 5,
        Schemas = Schema, SCHEMAS = Schema, SQLSCHEMA = Schema, DAG_YUKON_SCHEMA = Schema, sqlSchema = Schema,
        Sql2005Schema = Schema,

        Default = 1UL << 6,
        Defaults = Default, DEFAULTS = Default, SQLDEFAULT = Default, DAG_DEFAULT = Default,

        Rule = 1UL << 7,
        Rules = Rule, RULES = Rule, SQLRULE = Rule, DAG_RULE = Rule,

        UserDataType = 1UL << 8,
        DataType = UserDataType, DataTypes = UserDataType, DATATYPES = UserDataType, SQLTYPE = UserDataType,
        DAG_UDT = UserDataType, Type = UserDataType, Types = UserDataType,

        User = 1UL << 9,
        Users = User, ObjClass_User = User, USERS = User, SQLUSER = User, DAG_USER = User, user = User, DBO_USER = User,

        ApplicationRole = 1UL << 10,
        ApplicationRoles = ApplicationRole, appRole = ApplicationRole, SQLAQ = ApplicationRole,
        DAG_APP_ROLE = ApplicationRole,

        ExtProc = 1UL << 11,
        Procedure_ExtendedStp = ExtProc, StoredProcedure_EXTENDED = ExtProc,

        Trigger = 1UL << 12,
        Triggers = Trigger, TRIGGERS = Trigger, SQLTRIGGER = Trigger, DAG_DML_TRIGGER = Trigger, Trigger_REG = Trigger,

        Role = 1UL << 13,
        Roles = Role, ROLES = Role, SQLROLE = Role, DAG_ROLE = Role, role = Role,

        FulltextCatalog = 1UL << 14,
        FullTextCatalog = FulltextCatalog, FulltextCatalogs = FulltextCatalog, FULLTEXTCATALOG = FulltextCatalog,
        SQLFTCAT = FulltextCatalog, DAG_YUKON_FULLTEXT_CATALOG = FulltextCatalog,

        Synonym = 1UL << 15,
        Synonyms = Synonym, SYNONYMS = Synonym, SQLSYNONYM = Synonym, DAG_YUKON_SYNONYM = Synonym,

        Credential = 1UL << 16,
        Credentials = Credential, CREDENTIAL = Credential, SQLCREDENTIAL = Credential, DAG_YUKON_CREDENTIAL = Credential,

        XmlSchemaCollection = 1UL << 17,
        XmlSchemaCollections = XmlSchemaCollection, XML_SCHEMA_COLLECTION = XmlSchemaCollection,
        SQLXMLSC = XmlSchemaCollection, DAG_YUKON_XML_SCHEMA_COLLECTION = XmlSchemaCollection,

        DdlTrigger = 1UL << 18,
        DDLTrigger = DdlTrigger, DdlTiggers = DdlTrigger, DDL_TRIGGER = DdlTrigger, SQLDDLTRIGGER = DdlTrigger,
        Trigger_DDL = DdlTrigger, DAG_YUKON_SERVICE_DDL_TRIGGER = DdlTrigger,

        PartitionFunction = 1UL << 19,
        PartitionFunctions = PartitionFunction, PARTITION_FUNCTION = PartitionFunction, SQLPARTFUNC = PartitionFunction,
        DAG_YUKON_PARTITION_FUNCTION = PartitionFunction,

        PartitionScheme = 1UL << 20,
        PartitionSchemes = PartitionScheme, PartitionSchema = PartitionScheme, PARTITION_SCHEME = PartitionScheme,
        SQLPARTSCHEME = PartitionScheme, DAG_YUKON_PARTITION_SCHEME = PartitionScheme,

        Service = 1UL << 21,
        Services = Service, SERVICE = Service, SQLSERVICE = Service, DAG_YUKON_SERVICE_SERVICE = Service,
        RemoteService = Service,

        Route = 1UL << 22,
        Routes = Route, ROUTE = Route, SQLROUTE = Route, DAG_YUKON_SERVICE_ROUTE = Route, ServiceRoute = Route,

        MessageType = 1UL << 23,
        MessageTypes = MessageType, MESSAGE_TYPE = MessageType, SQLMSGTYPE = MessageType,
        DAG_YUKON_SERVICE_MSG_TYPE = MessageType,

        Queue = 1UL << 24,
        Queues = Queue, QUEUE = Queue, SQLQUEUE = Queue, DAG_YUKON_SERVICE_QUEUE = Queue,

        Contract = 1UL << 25,
        Contracts = Contract, CONTRACT = Contract, SQLCONTRACT = Contract, DAG_YUKON_CONTRACT = Contract,

        Assembly = 1UL << 26,
        Assemblies = Assembly, ASSEMBLY = Assembly, SQLASSEMBLY = Assembly, AssemblyAssembly = Assembly,
        DAG_YUKON_ASSEMBLY = Assembly,

        EventNotification = 1UL << 27,
        EventNotifications = EventNotification, EVENT_NOTIFICATION = EventNotification, SQLEVENTNOTIF = EventNotification,
        EventNotificationDatabase = EventNotification, DAG_YUKON_SERVICE_EVENT_NOTIFY = EventNotification,

        Login = 1UL << 28,
        LoginSqlServer = Login, LoginWindows = Login,

        RemoteServiceBinding = 1UL << 29,
        RemoteServiceBindings = RemoteServiceBinding, REMOTE_SERVICE_BINDING = RemoteServiceBinding,
        SQLREMOTESVC = RemoteServiceBinding, DAG_YUKON_SERVICE_REMOTE_SERVICE_BINDING = RemoteServiceBinding,

        FullTextStopList = 1UL << 30,
        FulltextStopList = FullTextStopList, FulltextStopLists = FullTextStopList, FulltextStoplist = FullTextStopList,
        FULLTEXT_STOPLIST = FullTextStopList, SQLFTSLIST = FullTextStopList, DAG_YUKON_FULLTEXT_STOPLIST = FullTextStopList,

        SearchPropertyList = 1UL << 31,
        SearchPropertyLists = SearchPropertyList, SEARCH_PROPERTY_LIST = SearchPropertyList,
        SQLSEARCHPROPLIST = SearchPropertyList, DAG_YUKON_SEARCH_PROPERTY_LIST = SearchPropertyList,

        AsymmetricKey = 1UL << 32,
        AsymmetricKeys = AsymmetricKey, Signature_ASYMMETRIC = AsymmetricKey, SignatureCounterSig_ASYMMETRIC = AsymmetricKey,

        Certificate = 1UL << 33,
        Certificate_SELF_SIGNED = Certificate, Certificate_SIGNED = Certificate,

        LogFile = 1UL << 34,
        FileGroup = 1UL << 35,
        FileGroup2 = FileGroup,
        Index = 1UL << 36,
        SelectiveXmlIndex = Index,
        StatisticsObject = 1UL << 37,
        DefaultConstraint = 1UL << 38,
        ExtendedProperty = 1UL << 39,
        DAG_YUKON_EXTENDED_PROPERTY = ExtendedProperty,
        Database = 1UL << 40,
        ServerRoot = 1UL << 41,
        ServerDdlTrigger = 1UL << 42,
        Sequence = 1UL << 43,
        Sequences = Sequence, SEQUENCE = Sequence, SQLSEQUENCE = Sequence, DAG_YUKON_SEQUENCE = Sequence,
        SecurityPolicy = 1UL << 44,
        ExternalDataSource = 1UL << 45,
        DAG_YUKON_EXTERNAL_DATA_SOURCE = ExternalDataSource,
        ExternalFileFormat = 1UL << 46,
        DAG_YUKON_EXTERNAL_FILE_FORMAT = ExternalFileFormat,
        EncryptKey_MASTER = 1UL << 47,
        Signature_SYMMETRIC = 1UL << 48,
        SignatureCounterSig_SYMMETRIC = Signature_SYMMETRIC,

        /// <summary>Multi-statement table-valued function.</summary>
        TableFunction = 1UL << 49,
        MultiFunction = TableFunction, Function_TABLE = TableFunction,

        /// <summary>Inline table-valued function.</summary>
        InlineFunction = 1UL << 50,
        Function_INLINE = InlineFunction,
        SQL_INLINE_TABLE_VAL_FUN = InlineFunction,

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
        CLRAggregateFunction = 1UL << 56,
        Aggregate = CLRAggregateFunction,

        /// <summary>Marker of "every kind"; no single kind shares its bit.</summary>
        All = 1UL << 63,

        /// <summary>Every structure kind, with the All marker.</summary>
        AllStructure = All | Table | View | Procedure | Function | Schema | Default | Rule | UserDataType | User
            | ApplicationRole | Trigger | Role | FulltextCatalog | Synonym | Credential | XmlSchemaCollection | DdlTrigger
            | PartitionFunction | PartitionScheme | Service | Route | MessageType | Queue | Contract | Assembly
            | EventNotification | RemoteServiceBinding | FullTextStopList | SearchPropertyList | Sequence,

        #endregion
    }
}
