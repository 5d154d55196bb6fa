using System.Data;

namespace Cap.Persistence.Components.FinancialAnalysis
{
    /// <summary>
    /// The drop-down lists of the financial analysis: approval condition and reason codes.
    /// </summary>
    public class FinancialAnalysisDDLPO : PersistenceObject
    {
        public void GetAllDDLs(DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "CONDITION_CODES", "select * from approval_condition_master order by condition_cde");
            Fill(ds, "REASON_CODES", "select * from approval_reason_master order by reason_cde");
        }
    }
}
