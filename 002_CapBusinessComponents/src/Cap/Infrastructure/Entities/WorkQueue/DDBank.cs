using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// The direct-debit bank records of an application (BANK_DD).
    /// </summary>
    [Serializable]
    public class DDBank : BusinessEntity
    {
    }
}
