using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// The approval conditions of applications ("APPROVAL_CONDITION").
    /// </summary>
    [Serializable]
    public class ApplicationCondition : BusinessEntity
    {
    }
}
