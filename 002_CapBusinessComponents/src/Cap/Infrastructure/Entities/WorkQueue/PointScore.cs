using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// The point-score runs of an application ("PointScore").
    /// </summary>
    [Serializable]
    public class PointScore : BusinessEntity
    {
    }
}
