using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// Required documents: an application's checklist (DOCUMENT_LIST_HEADER), documents (DOCUMENT_LIST) or categories (DOCUMENT_CATEGORY).
    /// </summary>
    [Serializable]
    public class DocumentTracking : BusinessEntity
    {
    }
}
