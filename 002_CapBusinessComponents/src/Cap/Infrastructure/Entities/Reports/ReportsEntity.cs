using System;

namespace Cap.Infrastructure.Entities.Reports
{
    /// <summary>
    /// The print data of an application ("PrintingData").
    /// </summary>
    [Serializable]
    public class ReportsEntity : BusinessEntity
    {
    }
}
