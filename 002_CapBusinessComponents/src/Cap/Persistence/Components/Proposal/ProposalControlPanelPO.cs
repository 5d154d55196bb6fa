using System;
using System.Data;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Persistence.Components.WorkQueue;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The proposal control panel: its work list (view CAPPROPOSALCPLOOKUP), the checking and
    /// approval pools of the work queue and the facts of an application.
    /// </summary>
    public class ProposalControlPanelPO : PersistenceObject
    {
        private const string Search = "select * from capproposalcplookup where (@p0::varchar is null or application_number = @p0) and (@p1::varchar is null or status_code = @p1)"
            + " and (@p2::varchar is null or vehicle_type_cde = @p2) and (@p3::int is null or product_type = @p3) and (user_name = @p4 or (@p5 and @p4::varchar is null))";

        #region Work list

        /// <summary>
        /// The user's applications put in since the day of the date, newest first ("ProposalControlPanel").
        /// </summary>
        public void Read(DateTime applicationDate, string userId, DataSet ds, IDbTransaction tx = null)
        {
            Fill(ds, "ProposalControlPanel", "select * from capproposalcplookup where user_name = @p1 and inserted_dte >= @p0::date order by inserted_dte desc", applicationDate, userId);
        }

        public DataTable Read(ProposalCPSearchOpts options, bool isAuthorizedUser, IDbTransaction tx)
        {
            return Find(options, isAuthorizedUser, "");
        }

        /// <summary>
        /// As Read, but only approved applications, whose contracts may be printed.
        /// </summary>
        public DataTable contractPrintingPanelRead(ProposalCPSearchOpts options, bool isAuthorizedUser, IDbTransaction tx)
        {
            return Find(options, isAuthorizedUser, " and status_code in (select application_status_code from status_codes where status_code_type = 'APPROVED_STATUS')");
        }

        private static DataTable Find(ProposalCPSearchOpts options, bool isAuthorizedUser, string condition)
        {
            DataSet ds = new DataSet();
            Fill(ds, "ProposalControlPanel", Search + condition + " order by inserted_dte desc",
                options.ApplicationNumber, options.StatusCode, options.VehicleType, options.ProductType, options.UserName, isAuthorizedUser);
            return ds.Tables[0];
        }

        #endregion

        #region Work queue

        public string GetApplicationNumberWaitingForChecking(string userId)
        {
            return new WorkQueuePO().GetApplicationNumberWaitingForChecking(userId);
        }

        public string GetApplicationNumberWaitingForApproval(string userId)
        {
            return new WorkQueuePO().GetApplicationNumberWaitingForApproval(userId);
        }

        public int GetTaskCount(string userId)
        {
            return new WorkQueuePO().GetTaskCount(userId, 1);
        }

        public int GetTaskForApprovalCount(string userId)
        {
            return new WorkQueuePO().GetTaskCount(userId, 2);
        }

        public void UpdateStatusWaitingForChecking(string applicationNumber)
        {
            ChangeApplicationStatus(applicationNumber, "93");
        }

        public void ChangeApplicationStatus(string applicationNumber, string statusCode)
        {
            Execute("update application set status_code = @p1 where application_number = @p0", applicationNumber, statusCode);
        }

        #endregion

        #region Facts

        public string GetApplicationStatus(string applicationNumber)
        {
            return new WorkQueuePO().GetApplicationWQStatus(applicationNumber);
        }

        /// <summary>
        /// The day the application was put in (yyyy-mm-dd), or "".
        /// </summary>
        public string GetApplicationInfo(string applicationNumber)
        {
            return Convert.ToString(Scalar("select to_char(inserted_dte, 'YYYY-MM-DD') from application where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// The user's latest print-authorization action on the application ('A' approved), "" when none.
        /// </summary>
        public string GetPrintAuthorization(string applicationNumber, string userName)
        {
            return Convert.ToString(Scalar("select action_cde from print_authorization where application_number = @p0 and from_user = @p1 order by authorization_id desc limit 1", applicationNumber, userName));
        }

        /// <summary>
        /// The type of the main applicant, or "".
        /// </summary>
        public string GetApplicantType(string applicationNumber)
        {
            return Convert.ToString(Scalar("select applicant_type from applicant_type where application_number = @p0 and main_applicant = 'Y'", applicationNumber));
        }

        /// <summary>
        /// The mini-proposal edit status (1 to 6), 0 when there is none.
        /// </summary>
        public int GetMiniProposalEditStatus(string applicationNumber)
        {
            return Convert.ToInt32(Scalar("select mini_proposal_sts from application where application_number = @p0", applicationNumber));
        }

        #endregion
    }
}
