using System;

namespace Cap.Infrastructure.Entities.Dashboard
{
    /// <summary>
    /// A dashboard chart: "TurnAroundTime", "TopSellingAssets" or "TopFinancialProduct".
    /// </summary>
    [Serializable]
    public class DashboardEntity : BusinessEntity
    {
    }
}
