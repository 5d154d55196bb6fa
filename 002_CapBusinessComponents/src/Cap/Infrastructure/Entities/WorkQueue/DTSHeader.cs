using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// The document tracking header of an application (DOCUMENT_LIST_HEADER).
    /// </summary>
    [Serializable]
    public class DTSHeader : BusinessEntity
    {
    }
}
