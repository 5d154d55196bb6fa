using System;

namespace NetSol.Core.Entities.Collection
{
    /// <summary>
    /// The same collection under the name that the proposal and financial-analysis data layer
    /// returns.
    /// </summary>
    [Serializable]
    public class GenericCollection<T> : SolvaBex.Core.Entities.Collection.GenericCollection<T>
    {
    }
}
