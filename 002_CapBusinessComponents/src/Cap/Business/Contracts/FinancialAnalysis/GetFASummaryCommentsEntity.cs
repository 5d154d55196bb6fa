using System;

namespace Cap.Business.Contracts.FinancialAnalysis
{
    /// <summary>
    /// The summary comments of an application's financial analysis (view GETFASUMMARYCOMMENTSENTITY).
    /// </summary>
    [Serializable]
    public class GetFASummaryCommentsEntity
    {
        public string APPLICATION_NUMBER { get; set; }
        public string COMMENTS { get; set; }
    }
}
