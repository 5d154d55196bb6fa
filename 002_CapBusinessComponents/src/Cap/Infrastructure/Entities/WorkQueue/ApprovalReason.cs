using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// The approval reasons of an application ("APPROVAL_REASON").
    /// </summary>
    [Serializable]
    public class ApprovalReason : BusinessEntity
    {
    }
}
