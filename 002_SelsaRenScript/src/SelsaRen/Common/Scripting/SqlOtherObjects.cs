namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// An object whose CREATE statement the loader builds from the catalog in one piece
    /// (synonyms, sequences, types, Service Broker objects, assemblies ...).
    /// </summary>
    public class SqlPlainObject : SqlObject
    {
        private readonly string m_create;
        private readonly string m_keyword;
        private readonly string m_className;

        public SqlPlainObject(Scripting scripting, SqlObjClass objectClass, string owner, string name, string className,
            string keyword, string create)
            : base(scripting, objectClass, owner, name)
        {
            m_className = className;
            m_keyword = keyword;
            m_create = create;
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
            return m_create;
        }
    }

    public class SqlDataType : SqlPlainObject
    {
        public SqlDataType(Scripting s, string owner, string name, string create)
            : base(s, SqlObjClass.UserDataType, owner, name, "Type", "TYPE", create)
        {
        }
    }

    public class Sql2005Synonym : SqlPlainObject
    {
        public Sql2005Synonym(Scripting s, string owner, string name, string create)
            : base(s, SqlObjClass.Synonym, owner, name, "Synonym", "SYNONYM", create)
        {
        }
    }

    public class SqlSequence : SqlPlainObject
    {
        public SqlSequence(Scripting s, string owner, string name, string create)
            : base(s, SqlObjClass.Sequence, owner, name, "Sequence", "SEQUENCE", create)
        {
        }
    }

    public class Sql2005XmlSchemaCollection : SqlPlainObject
    {
        public Sql2005XmlSchemaCollection(Scripting s, string owner, string name, string create)
            : base(s, SqlObjClass.XmlSchemaCollection, owner, name, "XML Schema Collection", "XML SCHEMA COLLECTION", create)
        {
        }
    }

    public class Sql2005Assembly : SqlPlainObject, ISql2005AssemblyModule
    {
        public Sql2005Assembly(Scripting s, string name, string create)
            : base(s, SqlObjClass.Assembly, string.Empty, name, "Assembly", "ASSEMBLY", create)
        {
        }
    }

    public class SqlFulltextCatalog : SqlPlainObject
    {
        public SqlFulltextCatalog(Scripting s, string name, string create)
            : base(s, SqlObjClass.FulltextCatalog, string.Empty, name, "Fulltext Catalog", "FULLTEXT CATALOG", create)
        {
        }
    }

    public class Sql2005PartitionFunction : SqlPlainObject
    {
        public Sql2005PartitionFunction(Scripting s, string name, string create)
            : base(s, SqlObjClass.PartitionFunction, string.Empty, name, "Partition Function", "PARTITION FUNCTION", create)
        {
        }
    }

    public class Sql2005PartitionScheme : SqlPlainObject
    {
        public Sql2005PartitionScheme(Scripting s, string name, string create)
            : base(s, SqlObjClass.PartitionScheme, string.Empty, name, "Partition Scheme", "PARTITION SCHEME", create)
        {
        }
    }

    public class Sql2005MessageType : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005MessageType(Scripting s, string name, string create)
            : base(s, SqlObjClass.MessageType, string.Empty, name, "Message Type", "MESSAGE TYPE", create)
        {
        }
    }

    public class Sql2005Contract : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005Contract(Scripting s, string name, string create)
            : base(s, SqlObjClass.Contract, string.Empty, name, "Contract", "CONTRACT", create)
        {
        }
    }

    public class Sql2005Queue : SqlPlainObject
    {
        public Sql2005Queue(Scripting s, string owner, string name, string create)
            : base(s, SqlObjClass.Queue, owner, name, "Queue", "QUEUE", create)
        {
        }
    }

    public class Sql2005Service : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005Service(Scripting s, string name, string create)
            : base(s, SqlObjClass.Service, string.Empty, name, "Service", "SERVICE", create)
        {
        }
    }

    public class Sql2005Route : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005Route(Scripting s, string name, string remoteServiceName, string create)
            : base(s, SqlObjClass.Route, string.Empty, name, "Route", "ROUTE", create)
        {
            RemoteServiceName = remoteServiceName;
        }

        public string RemoteServiceName { get; private set; }
    }

    public class Sql2005RemoteServiceBinding : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005RemoteServiceBinding(Scripting s, string name, string create)
            : base(s, SqlObjClass.RemoteServiceBinding, string.Empty, name, "Remote Service Binding", "REMOTE SERVICE BINDING", create)
        {
        }
    }

    public class Sql2005Credential : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005Credential(Scripting s, string name, string create)
            : base(s, SqlObjClass.Credential, string.Empty, name, "Credential", "CREDENTIAL", create)
        {
        }
    }

    public class Sql2005EventNotification : SqlPlainObject, ISql2005ServerScopedObject
    {
        public Sql2005EventNotification(Scripting s, string name, string create)
            : base(s, SqlObjClass.EventNotification, string.Empty, name, "Event Notification", "EVENT NOTIFICATION", create)
        {
        }

        public override string DropStatement()
        {
            return string.Format("DROP EVENT NOTIFICATION {0} ON DATABASE", Formater.SquareQuoted(Name));
        }
    }

    public class SqlFullTextStopList : SqlPlainObject
    {
        public SqlFullTextStopList(Scripting s, string name, string create)
            : base(s, SqlObjClass.FullTextStopList, string.Empty, name, "Fulltext Stoplist", "FULLTEXT STOPLIST", create)
        {
        }
    }

    public class SqlSearchPropertyList : SqlPlainObject
    {
        public SqlSearchPropertyList(Scripting s, string name, string create)
            : base(s, SqlObjClass.SearchPropertyList, string.Empty, name, "Search Property List", "SEARCH PROPERTY LIST", create)
        {
        }
    }
}
