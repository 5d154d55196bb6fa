using System;

namespace Cap.Infrastructure.Entities.LookUp
{
    /// <summary>
    /// The documents drop-down list ("Document").
    /// </summary>
    [Serializable]
    public class DocumentDDLEntity : BusinessEntity
    {
    }
}
