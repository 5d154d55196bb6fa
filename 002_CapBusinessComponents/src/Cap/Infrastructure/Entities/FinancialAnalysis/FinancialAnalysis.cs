using System;

namespace Cap.Infrastructure.Entities.FinancialAnalysis
{
    /// <summary>
    /// The financial-analysis worksheet of an application ("Financial_Analysis") and the sections,
    /// exposure, conditions and statuses read with it, one table each.
    /// </summary>
    [Serializable]
    public class FinancialAnalysis : BusinessEntity
    {
        public FinancialAnalysis()
        {
        }

        /// <summary>
        /// A worksheet whose DataSet enforces its constraints or not.
        /// </summary>
        public FinancialAnalysis(bool enforceConstraints)
        {
            ds.EnforceConstraints = enforceConstraints;
        }
    }
}
