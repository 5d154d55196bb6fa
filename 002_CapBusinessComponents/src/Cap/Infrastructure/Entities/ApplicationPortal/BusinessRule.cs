using System;

namespace Cap.Infrastructure.Entities.ApplicationPortal
{
    /// <summary>
    /// The business rules of one application for one user (table "BusinessRule").
    /// </summary>
    [Serializable]
    public class BusinessRule : BusinessEntity
    {
    }
}
