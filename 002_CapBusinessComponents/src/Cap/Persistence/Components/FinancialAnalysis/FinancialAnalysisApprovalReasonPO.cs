using System.Data;

namespace Cap.Persistence.Components.FinancialAnalysis
{
    /// <summary>
    /// The approval reasons of an application (APPROVAL_REASON).
    /// </summary>
    public class FinancialAnalysisApprovalReasonPO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "APPROVAL_REASON", "select * from approval_reason where application_number = @p0 order by reason_cde", applicationNumber);
        }

        /// <summary>
        /// Writes the added, changed and deleted reasons.
        /// </summary>
        public void UpdateApplicationReason(DataSet ds)
        {
            Save(ds, "APPROVAL_REASON", DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted);
        }
    }
}
