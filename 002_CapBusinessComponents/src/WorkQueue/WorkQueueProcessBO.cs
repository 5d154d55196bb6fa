/*
 * Exposes work-queue operations such as NCB handling, status changes, notifications,
 * recommendations and data reads by forwarding each call to a persistence object. Every method
 * that can fail wraps its call in a try block and passes any exception to ExceptionHandler under
 * the "BusinessPolicy" policy; if the handler returns, the method returns its preset default, such
 * as an empty string, zero or an empty data set. Most methods share the WorkQueuePO the
 * constructor places in the inherited PO field, while the approval, checking and task-count
 * methods each create their own WorkQueuePO. GetNFA creates and disposes a ConfigParametersPO
 * within a single call. Dispose releases the shared persistence objects, so it belongs after the
 * last call that uses PO.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using Cap.Exceptions;
using Cap.Infrastructure.Entities;
using Cap.Infrastructure.Entities.Application.Calculator;
using Cap.Infrastructure.Entities.CommonBulk;
using Cap.Infrastructure.Entities.Letters;
using Cap.Infrastructure.Entities.StatusCode;
using Cap.Infrastructure.Entities.WorkQueue;

using Cap.Persistence.Components.FinancialAnalysis;
using Cap.Persistence.Components.WorkQueue;
using Cap.Persistence.Components.ExternalInterface;
using Infrastructure.Entities.ExternalInterface;
using Infrastructure.Entities.DataTable;
using Cap.Persistence.Components.MTOFCalculator;
using Cap.Infrastructure.Entities.FODForm;
using Cap.Persistence.Components.ConfigParameters;


namespace Cap.Business.Components.WorkQueue
{
    /// <summary>
    /// Implements IDisposable so callers can release the persistence objects it holds, ideally by
    /// creating it in a using block.
    /// </summary>
    public class WorkQueueProcessBO : BusinessObject, IDisposable
    {
        /// <summary>
        /// Released and cleared by Dispose(true) when it holds an instance.
        /// </summary>
        private FinancialAnalysisStatusPO objFA;
        /// <summary>
        /// Holds a ConfigParametersPO only while GetNFA runs, because GetNFA disposes it and sets
        /// it back to null in its finally block.
        /// </summary>
        private ConfigParametersPO configParamPO;
        #region Constructor
        public WorkQueueProcessBO()
        {
            // Many methods cast PO to WorkQueuePO, so PO must hold that type; any other type would
            // make those casts throw InvalidCastException inside their try blocks.
            PO = new WorkQueuePO();
        }
        #endregion

        #region IWorkQueueProcessBO members

        /// <summary>
        /// Method to read NCB Inquiry Type
        /// </summary>
        /// <param name="applicationId">Applicaton Id</param>
        /// <returns>NCB Inquiry Type</returns>
        public string ReadNCBInquiryType(string applicationId)
        {
            // The persistence call fills this through a ref parameter; if that call fails and the
            // handler returns, the empty string is returned instead.
            string ncbInquiryType = "";
            try
            {
                ((WorkQueuePO)PO).ReadNCBInquiryType(applicationId, ref ncbInquiryType);
            }
            catch (Exception exception)
            {
                // If the handler returns without throwing, execution continues and the method
                // returns its default.
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return ncbInquiryType;
        }

        /// <summary>
        /// Method to update NCB from WaitingForNCB WorkQueue Pool
        /// </summary>
        /// <param name="applicationId">Applicaton Id</param>
        /// <param name="userName">User Name</param>
        public void ExecuteNcbProc(string applicationId, string userName)
        {
            try
            {
                ((WorkQueuePO)PO).ExecuteNCBProc(applicationId, userName);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Method to post reason for status change
        /// </summary>
        /// <param name="applicationNumber">Application No</param>
        /// <param name="oldStatusCode">Old Status Code</param>
        /// <param name="newStatusCode">New Status Code</param>
        /// <param name="reasonCode">Reason Code</param>
        /// <param name="reasonDesc">Reason Description</param>
        /// <param name="userName">User Name</param>
        /// <param name="comments">Comments</param>
        public void PostStatusChangeReason(string applicationNumber, string oldStatusCode, string newStatusCode, string reasonCode, string reasonDesc, string userName, string comments)
        {
            try
            {
                ((WorkQueuePO)PO).PostStatusChangeReason(applicationNumber, oldStatusCode, newStatusCode, reasonCode, reasonDesc, userName, comments);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Method to delete NCB Report obtained
        /// </summary>
        /// <param name="userName">User Name</param>
        public void DeleteNCBReport(string userName)
        {
            try
            {
                ((WorkQueuePO)PO).DeleteNCBReport(userName);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Returns the NFA value for an application, or 0 when the lookup fails and the handler
        /// returns.
        /// </summary>
        public decimal GetNFA(string applicationNumber)
        {
            decimal NFA ;
            // The zero is the result returned whenever GetNFA on the persistence object throws
            // before assigning.
            NFA = 0;
           
            // Builds a new instance on every call, overwriting whatever the field held.
            configParamPO = new ConfigParametersPO();
            try
            {

                // applicationNumber is passed by ref, so the persistence call can change this
                // method's local copy; the caller's own variable is not affected.
                NFA = configParamPO.GetNFA(ref applicationNumber,null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            finally
            {
                // Runs whether or not the lookup threw; setting the field to null afterwards stops
                // Dispose(true) from disposing the same instance again.
                configParamPO.Dispose();
                configParamPO = null;
            }
            return NFA;
        }

        /// <summary>
        /// Method to read Application Request Description
        /// </summary>
        /// <param name="requestId">Request Id</param>
        /// <returns>Work Queue Description Data Set</returns>
        public DataSet GetWorkQueueDescription(string requestId)
        {
            // Created before the call so that, if the read fails, the caller still gets an empty
            // DataSet instead of null.
            DataSet descriptionDS= new DataSet();
            try
            {
                ((WorkQueuePO)PO).ReadApplicationDescription(requestId, descriptionDS,null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return descriptionDS;
        }

        /// <summary>
        /// Method to read Letter Descriptions
        /// </summary>
        /// <returns>Letter Description Data Set</returns>
        public DataSet GetLetterDescriptions()
        {
            // As with the other readers, the persistence call fills this set in place and an empty
            // set comes back on failure.
            DataSet letterDescDS= new DataSet();
            try
            {
                ((WorkQueuePO)PO).GetLetterDescriptions(letterDescDS,null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return letterDescDS;
        }

        /// <summary>
        /// Method to update NCB from WorkQueue History Pool
        /// </summary>
        /// <param name="applicationId">Applicaton Id</param>
        public void NcbUpdate(string applicationId)
        {
            try
            {
                ((WorkQueuePO)PO).UpdateNcb(applicationId);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Method to update Rescore specific data from WorkQueue
        /// </summary>
        /// <param name="applicationId">Applicaton Id</param>
        /// <param name="userName">User Name</param>
        public void RescoreUpdate(string applicationId, string userName)
        {
            try
            {
                ((WorkQueuePO)PO).UpdateRescore(applicationId, userName);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Method to read Status Codes
        /// </summary>
        /// <returns>Status Code Data Set</returns>
        public StatusCodeDataSet GetStatusCodes()
        {
            // The persistence call fills the wrapper's DataSource in place, and the wrapper is
            // returned whether or not that call succeeds.
            StatusCodeDataSet sCodDS = new StatusCodeDataSet();
            try
            {
                ((WorkQueuePO)PO).GetStatusCodes(sCodDS.DataSource, null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return sCodDS;
        }

        /// <summary>
        /// Method to read Point Score History
        /// </summary>
        /// <param name="appNo">Application No</param>
        /// <returns>Application Point Score Data Set</returns>
        public PointScore ReadPointScoreHistory(string appNo)
        {
            // PointScore is filled through its DataSource, following the same pattern as
            // GetStatusCodes.
            PointScore pointScores = new PointScore();
            try
            {
                ((WorkQueuePO)PO).ReadPointScoreHistory(appNo, pointScores.DataSource, null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return pointScores;
        }

        /// <summary>
        /// Method to get application Work Queue status
        /// </summary>
        /// <param name="appNo">Application No</param>
        /// <returns>work queue status</returns>
        public string GetApplicationWQStatus(string appNo)
        {
            // Returned unchanged when the status lookup fails and the handler returns.
            string workQueueStatus = string.Empty;

            try
            {
                workQueueStatus = ((WorkQueuePO)PO).GetApplicationWQStatus(appNo);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return workQueueStatus;
        }

        /// <summary>
        /// Forwards the notification fields unchanged to the shared persistence object.
        /// </summary>
        public void InsertNotification(string requestType, string requestStatus, string applicationNumber, string insertedBy)
        {
            try
            {
                ((WorkQueuePO)PO).InsertNotification(requestType, requestStatus, applicationNumber, insertedBy);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Passes the request id through as a long, unchanged.
        /// </summary>
        public void UpdateWorkFlowNewRequestInd(string applicationNumber, long requestid)
        {
            try
            {
                ((WorkQueuePO)PO).UpdateWorkFlowNewRequestInd(applicationNumber, requestid);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Uses its own WorkQueuePO instead of the shared PO field, so it does not depend on PO
        /// still being set.
        /// </summary>
        public string CheckStatusAndForwardForApproval(string applicationNo)
        {
            string waitingStatus = string.Empty;
            // This local instance is not stored in any field, so Dispose does not release it.
            WorkQueuePO wqPO = new WorkQueuePO();
            try
            {
                waitingStatus = wqPO.CheckStatusAndForwardForApproval(applicationNo);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return waitingStatus;
        }

        /// <summary>
        /// Same structure as CheckStatusAndForwardForApproval, but forwards to the persistence
        /// method with the 2 suffix.
        /// </summary>
        public string CheckStatusAndForwardForApproval2(string applicationNo)
        {
            string waitingStatus = string.Empty;
            WorkQueuePO wqPO = new WorkQueuePO();
            try
            {
                waitingStatus = wqPO.CheckStatusAndForwardForApproval2(applicationNo);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return waitingStatus;
        }

        /// <summary>
        /// Always returns 0.
        /// </summary>
        public int GetCheckingPoolCount()
        {
            int count = 0;

            return count;
        }

        /// <summary>
        /// Always returns 0.
        /// </summary>
        public int GetApprovalPoolCount()
        {
            int count = 0;

            return count;
        }

        /// <summary>
        /// Creates a separate WorkQueuePO and returns an empty string if the check fails and the
        /// handler returns.
        /// </summary>
        public string CheckApprovalUser(string appNo)
        {
            string appPoolStatus = string.Empty;
            WorkQueuePO wqPO = new WorkQueuePO();
            try
            {
                appPoolStatus = wqPO.CheckApprovalUser(appNo);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return appPoolStatus;
        }

        /// <summary>
        /// Uses a fresh WorkQueuePO; failures go to the handler and nothing is returned.
        /// </summary>
        public void ChangeStatus(string appNo)
        {

            WorkQueuePO wqPO = new WorkQueuePO();
            try
            {
                wqPO.ChangeStatus(appNo);

            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
        }

        /// <summary>
        /// type defaults to 1, so GetTaskCount(userID) and GetTaskCount(userID, 1) make the same
        /// call.
        /// </summary>
        public int GetTaskCount(string userID, int type = 1)
        {
            WorkQueuePO wqPO = new WorkQueuePO();
            try
            {
                // Returns straight from inside the try block; the return below is reached only
                // after a handled exception.
                return wqPO.GetTaskCount(userID, type);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            // The fallback count when the persistence call throws and the handler returns.
            return 0;
        }

        public string GetApplicationNumberWaitingForChecking(string userID)
        {
            WorkQueuePO wqPO = new WorkQueuePO();
            // Stays empty when nothing comes back because the lookup failed.
            string appNo = "";
            try
            {
                appNo = wqPO.GetApplicationNumberWaitingForChecking(userID);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return appNo;
        }

        public string GetApplicationNumberWaitingForApproval(string userID)
        {
            WorkQueuePO wqPO = new WorkQueuePO();
            // Same pattern as the checking lookup, but for the approval queue.
            string appNo = "";
            try
            {
                appNo = wqPO.GetApplicationNumberWaitingForApproval(userID);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return appNo;
        }

        /// <summary>
        /// Method to read Application Comments 
        /// </summary>
        /// <param name="appNumber">Application No</param>
        /// <returns>Application Comments Data Set</returns>
        public DataSet ReadApplicationComments(string appNumber)
        {
            // The comment set is filled in place; an empty set is returned on failure.
            DataSet commentsDS = new DataSet();
            try
            {
                ((WorkQueuePO)PO).ReadApplicationComments(appNumber, commentsDS, null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return commentsDS;
        }

        /// <summary>
        /// Reads image data for an application and role into a new DataTable, returning an empty
        /// table if the read fails.
        /// </summary>
        public DataTable getImageData(string application_number,int roleId)
        {
            DataTable dt = new DataTable();
            try
            {
                ((WorkQueuePO)PO).ReadImageData(application_number, roleId,dt,null);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
            return dt;
        }

        /// <summary>
        /// Passes every recommendation and credit field unchanged to the shared persistence object;
        /// nothing is validated here.
        /// </summary>
        public void UpdateApplicationBulkRecommendation(string applicationId, string req_Sts_Cde, string rcmd_sts_cde, string rcmd_comments,
           DateTime rcmd_dte, string rcmd_user, decimal rcmd_limit, string credit_user, DateTime credit_dte)
        {
            try
            {
                ((WorkQueuePO)PO).UpdateApplicationBulkRecommendation(applicationId, req_Sts_Cde, rcmd_sts_cde, rcmd_comments, rcmd_dte, rcmd_user, rcmd_limit, credit_user, credit_dte);
            }
            catch (Exception exception)
            {
                ExceptionHandler.HandleException(exception, "BusinessPolicy");
            }
        }

        #endregion

        #region Destructor and Dispose method
        /// <summary>
        /// Finalizer path: Dispose(false) skips every release, because the persistence objects are
        /// only touched when disposing is true.
        /// </summary>
        ~WorkQueueProcessBO()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so the object is
            // removed from the finalization queue.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Safe to call more than once: each field is disposed only when non-null and is cleared
        /// right after, so a second call skips it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Once PO is cleared, methods that cast PO will throw inside their try blocks, and
                // those exceptions go to the handler.
                if (PO != null)
                {
                    ((WorkQueuePO)PO).Dispose();
                    PO = null;
                }
                if (objFA != null)
                {
                    objFA.Dispose();
                    objFA = null;
                }
                if (configParamPO != null)
                {
                    configParamPO.Dispose();
                    configParamPO = null;
                }
            }
        }
        #endregion
    }
}
