namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// An object whose CREATE statement the loader builds from the catalog (synonyms, sequences,
    /// types, Service Broker objects, assemblies ...): CREATE, the kind's keyword, the qualified
    /// name as the owner mapping leaves it, then the definition read from the catalog.
    /// </summary>
    public class SqlPlainObject : SqlObject
    {
        private readonly string m_definition;
        private readonly string m_keyword;
        private readonly string m_className;

        public SqlPlainObject(Scripting scripting, SqlObjClass objectClass, string owner, string name, string className,
            string keyword, string definition)
            : base(scripting, objectClass, owner, name)
        {
            m_className = className;
            m_keyword = keyword;
            m_definition = definition;
        }

        public override string ObjectClassName
        {
            get { return m_className; }
        }

        protected override string Keyword
        {
            get { return m_keyword; }
        }

        protected override bool MustStartBatch
        {
            get { return true; }
        }

        public override string CreateStatement()
        {
            return string.Format("CREATE {0} {1} {2}", m_keyword, QualifiedName, m_definition);
        }
    }

    /// <summary>
    /// An alias type (CREATE TYPE .. FROM ..).
    /// </summary>
    public class SqlDataType : SqlPlainObject, ISql2005SchemaScopedObject
    {
        public SqlDataType(Scripting s, string owner, string name, string definition)
            : base(s, SqlObjClass.UserDataType, owner, name, "Type", "TYPE", definition)
        {
        }

        public override string ExistsStatement
        {
            get { return string.Format("EXISTS(SELECT * FROM sys.types WHERE [user_type_id] = TYPE_ID(N{0}))", Formater.SqlQuoted(QualifiedName)); }
        }
    }

    public class Sql2005Synonym : SqlPlainObject, ISql2005SchemaScopedObject
    {
        public Sql2005Synonym(Scripting s, string owner, string name, string definition)
            : base(s, SqlObjClass.Synonym, owner, name, "Synonym", "SYNONYM", definition)
        {
        }

        public override string ExistsStatement
        {
            get { return ObjectExists("'SN'"); }
        }
    }

    public class SqlSequence : SqlPlainObject, ISql2005SchemaScopedObject
    {
        public SqlSequence(Scripting s, string owner, string name, string definition)
            : base(s, SqlObjClass.Sequence, owner, name, "Sequence", "SEQUENCE", definition)
        {
        }

        public override string ExistsStatement
        {
            get { return ObjectExists("'SO'"); }
        }
    }

    public class Sql2005XmlSchemaCollection : SqlPlainObject
    {
        public Sql2005XmlSchemaCollection(Scripting s, string owner, string name, string definition)
            : base(s, SqlObjClass.XmlSchemaCollection, owner, name, "XML Schema Collection", "XML SCHEMA COLLECTION", definition)
        {
        }
    }

    public class Sql2005Assembly : SqlPlainObject, ISql2005AssemblyModule
    {
        public Sql2005Assembly(Scripting s, string name, string definition)
            : base(s, SqlObjClass.Assembly, string.Empty, name, "Assembly", "ASSEMBLY", definition)
        {
        }
    }

    public class SqlFulltextCatalog : SqlPlainObject
    {
        public SqlFulltextCatalog(Scripting s, string name, string definition)
            : base(s, SqlObjClass.FulltextCatalog, string.Empty, name, "Fulltext Catalog", "FULLTEXT CATALOG", definition)
        {
        }
    }

    public class Sql2005PartitionFunction : SqlPlainObject
    {
        public Sql2005PartitionFunction(Scripting s, string name, string definition)
            : base(s, SqlObjClass.PartitionFunction, string.Empty, name, "Partition Function", "PARTITION FUNCTION", definition)
        {
        }
    }

    public class Sql2005PartitionScheme : SqlPlainObject
    {
        public Sql2005PartitionScheme(Scripting s, string name, string definition)
            : base(s, SqlObjClass.PartitionScheme, string.Empty, name, "Partition Scheme", "PARTITION SCHEME", definition)
        {
        }
    }

    public class Sql2005MessageType : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005MessageType(Scripting s, string name, string definition)
            : base(s, SqlObjClass.MessageType, string.Empty, name, "Message Type", "MESSAGE TYPE", definition)
        {
        }
    }

    public class Sql2005Contract : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005Contract(Scripting s, string name, string definition)
            : base(s, SqlObjClass.Contract, string.Empty, name, "Contract", "CONTRACT", definition)
        {
        }
    }

    public class Sql2005Queue : SqlPlainObject
    {
        public Sql2005Queue(Scripting s, string owner, string name, string definition)
            : base(s, SqlObjClass.Queue, owner, name, "Queue", "QUEUE", definition)
        {
        }
    }

    public class Sql2005Service : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005Service(Scripting s, string name, string definition)
            : base(s, SqlObjClass.Service, string.Empty, name, "Service", "SERVICE", definition)
        {
        }
    }

    public class Sql2005Route : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005Route(Scripting s, string name, string remoteServiceName, string definition)
            : base(s, SqlObjClass.Route, string.Empty, name, "Route", "ROUTE", definition)
        {
            RemoteServiceName = remoteServiceName;
        }

        public string RemoteServiceName { get; private set; }
    }

    public class Sql2005RemoteServiceBinding : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005RemoteServiceBinding(Scripting s, string name, string definition)
            : base(s, SqlObjClass.RemoteServiceBinding, string.Empty, name, "Remote Service Binding", "REMOTE SERVICE BINDING", definition)
        {
        }
    }

    public class Sql2005Credential : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005Credential(Scripting s, string name, string definition)
            : base(s, SqlObjClass.Credential, string.Empty, name, "Credential", "CREDENTIAL", definition)
        {
        }
    }

    public class Sql2005EventNotification : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005EventNotification(Scripting s, string name, string definition)
            : base(s, SqlObjClass.EventNotification, string.Empty, name, "Event Notification", "EVENT NOTIFICATION", definition)
        {
        }

        public override string DropStatement()
        {
            return string.Format("DROP EVENT NOTIFICATION {0} ON DATABASE", Formater.SquareQuoted(Name));
        }
    }

    public class SqlFullTextStopList : SqlPlainObject
    {
        public SqlFullTextStopList(Scripting s, string name, string definition)
            : base(s, SqlObjClass.FullTextStopList, string.Empty, name, "Fulltext Stoplist", "FULLTEXT STOPLIST", definition)
        {
        }
    }

    public class SqlSearchPropertyList : SqlPlainObject
    {
        public SqlSearchPropertyList(Scripting s, string name, string definition)
            : base(s, SqlObjClass.SearchPropertyList, string.Empty, name, "Search Property List", "SEARCH PROPERTY LIST", definition)
        {
        }
    }
}
