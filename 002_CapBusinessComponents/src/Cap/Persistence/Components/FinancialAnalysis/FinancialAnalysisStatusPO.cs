using System.Data;

namespace Cap.Persistence.Components.FinancialAnalysis
{
    /// <summary>
    /// Financial-analysis statuses.
    /// </summary>
    public class FinancialAnalysisStatusPO : PersistenceObject
    {
        /// <summary>
        /// The status codes of the type (RECOMMENDATION_STATUS or APPROVED_STATUS) into "FA_STATUS".
        /// </summary>
        public void Read(string recommendationApprovalCode, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "FA_STATUS", "select * from status_codes where status_code_type = @p0 order by request_status_code", recommendationApprovalCode);
        }
    }
}
