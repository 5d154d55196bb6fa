using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// The data-modification record of an application (DATAMODIFICATION).
    /// </summary>
    [Serializable]
    public class DataModification : BusinessEntity
    {
    }
}
