using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// The contract stage of an application (CONVERT_TO_CONTRACT, CONTRACT_DETAIL) with its assets (AST_INVENTORY_LIST) and documents (DOCUMENT_UPLOADING).
    /// </summary>
    [Serializable]
    public class ConvertToContract : BusinessEntity
    {
    }
}
