using System;
using System.Data;
using Cap.Persistence.Components.WorkQueue;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// Applications: who checks and who approves them, their control-panel status and their
    /// activated contracts.
    /// </summary>
    public class ProposalPO : PersistenceObject
    {
        #region Users and flags

        /// <summary>
        /// The approval (credit) user, or "".
        /// </summary>
        public string CheckApprovalUser(string applicationNumber, IDbTransaction tx = null)
        {
            return new WorkQueuePO().CheckApprovalUser(applicationNumber);
        }

        /// <summary>
        /// The checking user, or "".
        /// </summary>
        public string CheckUser(string applicationNumber, IDbTransaction tx = null)
        {
            return Convert.ToString(Scalar("select checking_user from application where application_number = @p0", applicationNumber));
        }

        public void updateApprovalUser(string applicationNumber, string userId)
        {
            Execute("update application set credit_user = @p1 where application_number = @p0", applicationNumber, userId);
        }

        public void updateCheckingUser(string applicationNumber, string userId)
        {
            Execute("update application set checking_user = @p1 where application_number = @p0", applicationNumber, userId);
        }

        public void UpdateCPStatus(string applicationNumber, string status)
        {
            Execute("update application set cp_status = @p1 where application_number = @p0", applicationNumber, status);
        }

        /// <summary>
        /// The application's contracts that have been activated.
        /// </summary>
        public DataTable ActivatedContracts(string applicationNumber)
        {
            DataSet ds = new DataSet();
            Fill(ds, "CONTRACT_DETAIL", "select * from contract_detail where application_number = @p0 and activation_dte is not null", applicationNumber);
            return ds.Tables[0];
        }

        #endregion
    }
}
