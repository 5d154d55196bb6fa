using System;
using System.Data;

namespace Cap.Persistence.Components.WorkQueue
{
    /// <summary>
    /// The work queue: NCB requests, status changes and their reasons, the checking and approval
    /// pools (application status 93 waiting for checking, 94 checking in progress, 95 waiting for
    /// approval, 96 approval in progress, within the user's company), workflow requests,
    /// notifications, status codes, letters, point scores and images.
    /// </summary>
    public class WorkQueuePO : PersistenceObject
    {
        private const string CompanyPool = "from application a join bp_sys_user u on u.company_id = a.company_id where u.workflow_login_nme = @p0 and a.status_code = @p1";

        #region NCB

        public void ReadNCBInquiryType(string applicationId, ref string inquiryType)
        {
            inquiryType = Convert.ToString(Scalar("select inquiry_type from ncb_report where application_number = @p0", applicationId));
        }

        /// <summary>
        /// Requests a new NCB inquiry ('N') for the application on behalf of the user.
        /// </summary>
        public void ExecuteNCBProc(string applicationId, string userName)
        {
            Execute("insert into ncb_report (application_number, inquiry_type, requested_by) values (@p0, 'N', @p1) on conflict (application_number) do update set inquiry_type = 'N', requested_by = @p1, requested_dte = now()", applicationId, userName);
        }

        /// <summary>
        /// Turns the application's NCB request into an update inquiry ('U').
        /// </summary>
        public void UpdateNcb(string applicationId)
        {
            Execute("update ncb_report set inquiry_type = 'U', requested_dte = now() where application_number = @p0", applicationId);
        }

        public void DeleteNCBReport(string userName)
        {
            Execute("delete from ncb_report where requested_by = @p0", userName);
        }

        #endregion

        #region Status and workflow

        public void PostStatusChangeReason(string applicationNumber, string oldStatusCode, string newStatusCode, string reasonCode, string reasonDesc, string userName, string comments)
        {
            Execute("insert into status_change_reason (application_number, old_status_code, new_status_code, reason_cde, reason_dsc, user_nme, comments) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                applicationNumber, oldStatusCode, newStatusCode, reasonCode, reasonDesc, userName, comments);
        }

        /// <summary>
        /// Takes a waiting application into work: 93 becomes 94 and 95 becomes 96.
        /// </summary>
        public void ChangeStatus(string applicationNumber)
        {
            Execute("update application set status_code = case status_code when '93' then '94' else '96' end where application_number = @p0 and status_code in ('93', '95')", applicationNumber);
        }

        public void UpdateRescore(string applicationId, string userName)
        {
            Execute("update application set rescore_by = @p1, rescore_dte = now() where application_number = @p0", applicationId, userName);
        }

        public void UpdateWorkFlowNewRequestInd(string applicationNumber, long requestId)
        {
            Execute("update workflow_request set new_request_ind = 'Y' where application_number = @p0 and request_id = @p1", applicationNumber, requestId);
        }

        public void InsertNotification(string requestType, string requestStatus, string applicationNumber, string insertedBy)
        {
            Execute("insert into notification (request_type, request_status, application_number, inserted_by) values (@p0, @p1, @p2, @p3)", requestType, requestStatus, applicationNumber, insertedBy);
        }

        public void UpdateApplicationBulkRecommendation(string applicationId, string reqStsCde, string rcmdStsCde, string rcmdComments, DateTime rcmdDte, string rcmdUser, decimal rcmdLimit, string creditUser, DateTime creditDte)
        {
            Execute("update application set req_sts_cde = @p1, rcmd_sts_cde = @p2, rcmd_comments = @p3, rcmd_dte = @p4, rcmd_user = @p5, rcmd_limit = @p6, credit_user = @p7, credit_dte = @p8 where application_number = @p0",
                applicationId, reqStsCde, rcmdStsCde, rcmdComments, rcmdDte, rcmdUser, rcmdLimit, creditUser, creditDte);
        }

        /// <summary>
        /// Forwards an application whose checking is in progress (94) to waiting for approval (95)
        /// and returns its status after that.
        /// </summary>
        public string CheckStatusAndForwardForApproval(string applicationNumber)
        {
            return ForwardForApproval(applicationNumber, "94");
        }

        /// <summary>
        /// As CheckStatusAndForwardForApproval, but an application still waiting for checking (93)
        /// is forwarded too.
        /// </summary>
        public string CheckStatusAndForwardForApproval2(string applicationNumber)
        {
            return ForwardForApproval(applicationNumber, "93", "94");
        }

        private string ForwardForApproval(string applicationNumber, params string[] fromStatusCodes)
        {
            Execute("update application set status_code = '95' where application_number = @p0 and status_code = any(@p1)", applicationNumber, fromStatusCodes);
            return GetApplicationWQStatus(applicationNumber);
        }

        /// <summary>
        /// The credit user the application was recommended to, or "".
        /// </summary>
        public string CheckApprovalUser(string applicationNumber)
        {
            return Convert.ToString(Scalar("select credit_user from application where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// The application's status code, or "" for an unknown application.
        /// </summary>
        public string GetApplicationWQStatus(string applicationNumber)
        {
            return Convert.ToString(Scalar("select status_code from application where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// The applications of the user's company waiting for checking (type 1) or else for approval.
        /// </summary>
        public int GetTaskCount(string userName, int type)
        {
            return Convert.ToInt32(Scalar("select count(*) " + CompanyPool, userName, type == 1 ? "93" : "95"));
        }

        public string GetApplicationNumberWaitingForChecking(string userName)
        {
            return NextWaiting(userName, "93");
        }

        public string GetApplicationNumberWaitingForApproval(string userName)
        {
            return NextWaiting(userName, "95");
        }

        /// <summary>
        /// The oldest application of the user's company in the status, or "".
        /// </summary>
        private static string NextWaiting(string userName, string statusCode)
        {
            return Convert.ToString(Scalar("select a.application_number " + CompanyPool + " order by a.inserted_dte, a.application_number limit 1", userName, statusCode));
        }

        #endregion

        #region Reads

        public void ReadApplicationDescription(string requestId, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "ApplicationDescription", "select * from workflow_request where request_id = cast(@p0 as bigint)", requestId);
        }

        public void GetLetterDescriptions(DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "Letters", "select * from letter order by letter_cde");
        }

        public void GetStatusCodes(DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "StatusCodes", "select * from status_codes");
        }

        public void ReadPointScoreHistory(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "PointScore", "select * from point_score where application_number = @p0 order by seq_no, model_type", applicationNumber);
        }

        /// <summary>
        /// The comments posted with the application's status changes, oldest first.
        /// </summary>
        public void ReadApplicationComments(string applicationNumber, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "Comments", "select user_nme, comments, inserted_dte from status_change_reason where application_number = @p0 and comments <> '' order by reason_id", applicationNumber);
        }

        /// <summary>
        /// The application's images. Nothing records who stored an image, so the role is not used.
        /// </summary>
        public void ReadImageData(string applicationNumber, int roleId, DataTable dt, IDbTransaction tx)
        {
            Fill(dt, "select * from applicant_image where application_number = @p0", applicationNumber);
        }

        #endregion
    }
}
