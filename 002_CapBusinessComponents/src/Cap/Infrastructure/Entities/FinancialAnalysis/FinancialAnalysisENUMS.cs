using System;

namespace Cap.Infrastructure.Entities.FinancialAnalysis
{
    /// <summary>
    /// The enumerations of the financial analysis ("FA_ENUM").
    /// </summary>
    [Serializable]
    public class FinancialAnalysisENUMS : BusinessEntity
    {
    }
}
