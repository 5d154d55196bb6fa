using System;
using System.Collections.Generic;

namespace SolvaBex.Core.Entities.Collection
{
    /// <summary>
    /// The rows that the Hashtable data layer hands back, as contract objects.
    /// </summary>
    [Serializable]
    public class GenericCollection<T>
    {
        public List<T> m_current = new List<T>();

        public bool HasRows
        {
            get { return m_current.Count > 0; }
        }

        public T this[int index]
        {
            get { return m_current[index]; }
        }
    }
}
