using System;

namespace CAP.Business.Contracts.FinancialAnalysis
{
    /// <summary>
    /// The overview of an application's financial analysis with the total financed amount of its
    /// contracts (view FAOVERVIEWENTITY).
    /// </summary>
    [Serializable]
    public class FAOverviewEntity
    {
        public string APPLICATION_NUMBER { get; set; }
        public string FA_TYPE { get; set; }
        public string RECOMMENDATION_STATUS { get; set; }
        public string APPROVED_STATUS { get; set; }
        public decimal? FINANCED_AMOUNT { get; set; }
    }
}
