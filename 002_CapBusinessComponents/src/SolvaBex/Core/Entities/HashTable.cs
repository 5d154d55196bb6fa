using System.Collections;

namespace SolvaBex.Core.Entities
{
    /// <summary>
    /// The filter of a data-access read: column name to value.
    /// </summary>
    public class HashTable : Hashtable
    {
    }
}
