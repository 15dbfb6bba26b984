using System.Collections;
using System.Collections.Generic;

namespace SelsaRen.Common.Scripting
{
    /// <summary>
    /// A list of loaded objects that can be walked without knowing their class.
    /// </summary>
    public interface IObjectsCollection : IEnumerable
    {
        int Count { get; }
    }

    /// <summary>
    /// The loaded objects of one kind (or of every kind).
    /// </summary>
    public class ObjectsCollection<T> : List<T>, IObjectsCollection where T : SqlObject
    {
    }

    /// <summary>
    /// The parts of a table or view (keys, indexes, checks, bound objects).
    /// </summary>
    public class SubObjectsCollection : List<SqlSubObject>, IObjectsCollection
    {
    }
}
