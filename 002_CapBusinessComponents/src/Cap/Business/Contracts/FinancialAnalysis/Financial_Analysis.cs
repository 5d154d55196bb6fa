using System;

namespace CAP.Business.Contracts.FinancialAnalysis
{
    /// <summary>
    /// The financial-analysis worksheet of an application (FINANCIAL_ANALYSIS); the statuses are
    /// application status codes.
    /// </summary>
    [Serializable]
    public class Financial_Analysis
    {
        public string APPLICATION_NUMBER { get; set; }
        public string FA_TYPE { get; set; }
        public string RECOMMENDATION_STATUS { get; set; }
        public string APPROVED_STATUS { get; set; }
        public string COMMENTS { get; set; }
    }
}
