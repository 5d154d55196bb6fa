using System;
using System.Data;

namespace Cap.Persistence.Components.FinancialAnalysis
{
    /// <summary>
    /// The approval conditions of applications (APPROVAL_CONDITION) and the application status of
    /// a request status.
    /// </summary>
    public class FinancialAnalysisApprovalConditionPO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "APPROVAL_CONDITION", "select * from approval_condition where application_number = @p0 order by condition_cde", applicationNumber);
        }

        public override void ReadAll(DataSet ds)
        {
            Fill(ds, "APPROVAL_CONDITION", "select * from approval_condition order by application_number, condition_cde");
        }

        /// <summary>
        /// The conditions that the user approved within the period.
        /// </summary>
        public void ReadAll(string userName, DateTime fromDate, DateTime toDate, DataSet ds)
        {
            Fill(ds, "APPROVAL_CONDITION", "select * from approval_condition where approved_by = @p0 and approved_dte between @p1 and @p2 order by approved_dte", userName, fromDate, toDate);
        }

        /// <summary>
        /// Every condition code with the application's condition of that code, if any
        /// ("APPROVAL_CONDITION_SET").
        /// </summary>
        public void getApprovalConditionForApplication(string applicationNumber, DataSet ds)
        {
            Fill(ds, "APPROVAL_CONDITION_SET", "select m.condition_cde, m.condition_dsc, c.condition_status, c.approved_by, c.approved_dte from approval_condition_master m"
                + " left join approval_condition c on c.condition_cde = m.condition_cde and c.application_number = @p0 order by m.condition_cde", applicationNumber);
        }

        public override void Insert(DataSet ds)
        {
            Save(ds, "APPROVAL_CONDITION", DataViewRowState.Added);
        }

        /// <summary>
        /// Writes the changed and deleted conditions.
        /// </summary>
        public void UpdateApplicationConditions(DataSet ds)
        {
            Save(ds, "APPROVAL_CONDITION", DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted);
        }

        /// <summary>
        /// The application status code paired with the request status code, or "".
        /// </summary>
        public string GetApplicationStatusCode(string requestStatusCode, IDbConnection connection = null, IDbTransaction tx = null)
        {
            return Convert.ToString(Scalar("select application_status_code from status_codes where request_status_code = @p0", requestStatusCode));
        }
    }
}
