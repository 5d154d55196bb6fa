using System;
using System.Collections.Generic;

namespace CAP.Business.Contracts.FinancialAnalysis
{
    /// <summary>
    /// A financial-analysis worksheet with its approval conditions, one list for each table.
    /// </summary>
    [Serializable]
    public class FinancialAnalysisEntity
    {
        public List<Financial_Analysis> Financial_Analysis { get; set; } = new List<Financial_Analysis>();
        public List<APPROVAL_CONDITION> APPROVAL_CONDITION { get; set; } = new List<APPROVAL_CONDITION>();
    }
}
