using System;

namespace Cap.Infrastructure.Entities.FinancialAnalysis
{
    /// <summary>
    /// The drop-down lists of the financial analysis ("CONDITION_CODES", "REASON_CODES").
    /// </summary>
    [Serializable]
    public class FinancialAnalysisDDL : BusinessEntity
    {
    }
}
