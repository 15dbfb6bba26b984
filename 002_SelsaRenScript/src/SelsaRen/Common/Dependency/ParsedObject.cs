using System.Collections.Generic;
using SelsaRen.Common.Scripting;

namespace SelsaRen.Common.Dependency
{
    /// <summary>
    /// An object the parser has read, with the objects it refers to.
    /// </summary>
    public class ParsedObject : ObjectRef
    {
        private readonly List<Dependency> m_dependencies = new List<Dependency>();

        public ParsedObject(SqlObject obj, ItemClass objectType)
        {
            ScripterSqlObject = obj;
            ObjectType = objectType;
            ObjectName = obj.Name;
            SchemaName = obj.Owner;
        }

        /// <summary>The engine's object.</summary>
        public SqlObject ScripterSqlObject { get; private set; }

        /// <summary>What the object refers to (each once).</summary>
        public List<Dependency> Dependencies
        {
            get { return m_dependencies; }
        }
    }

    /// <summary>
    /// A place in a creation order: an object's kind.
    /// </summary>
    public class OrderItem
    {
        public ItemClass ObjectType { get; protected set; }
    }

    /// <summary>
    /// An object named by schema and name.
    /// </summary>
    public class ObjectRef : OrderItem
    {
        public string ObjectName { get; protected set; }
        public string SchemaName { get; protected set; }
    }

    /// <summary>
    /// A creation (or drop) order.
    /// </summary>
    public class OrderItemSet : List<OrderItem>
    {
    }

    /// <summary>
    /// What ServerParser.EstablishCreationOrder orders and how.
    /// </summary>
    public class CreationOrderOptions
    {
        public ObjectRef[] ForObjects { get; set; }
        public ItemClass[] ForObjectsClasses { get; set; }
        /// <summary>Kinds that come first, in this order, before the dependency order.</summary>
        public ItemClass[] GeneralPresort { get; set; }
        /// <summary>Drop order: every object before the objects it refers to.</summary>
        public bool ReverseOrder { get; set; }
    }

    /// <summary>
    /// One object that a parsed object refers to.
    /// </summary>
    public class Dependency : ObjectRef
    {
        public Dependency(string schemaName, string objectName, ItemClass objectType, SqlObject obj)
        {
            SchemaName = schemaName;
            ObjectName = objectName;
            ObjectType = objectType;
            ScripterSqlObject = obj;
        }

        /// <summary>The engine's object, or null.</summary>
        public SqlObject ScripterSqlObject { get; private set; }
    }
}
