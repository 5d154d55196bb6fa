/*
 * Keeps an application's ESB sequence number, draws numbers from database sequences, and logs
 * intelligent-call requests with their checklist items and XML tags. Both read methods fill a new
 * local DataSet, take its first row and copy columns onto the caller's ref object, creating it
 * only when null, so with no row the caller's object is untouched. Rows written by
 * LogIntelligentCallRequest are the ones ReadCallNumberSyncInfo reads back, matched on application
 * number and identification code.
 */
using System;
using System.Data;
using CAP.Business.Contracts;
using Cap.Business.Contracts.GenericInfos.IntelligentCallInterface;

namespace Cap.Persistence.Components.ESB
{
    /// <summary>
    /// ESB sequence numbers, an application's saved sequence, and the intelligent-call log
    /// (INTELLIGENT_CALL_REQUEST, its items and XML tags) and results.
    /// </summary>
    public class ESBPO : PersistenceObject
    {
        public string getSavedSequence(string applicationNumber, IDbTransaction tx)
        {
            // Convert.ToString yields "" both when the application is missing and when its
            // esb_seq_no is null, so callers cannot tell those cases apart.
            return Convert.ToString(Scalar("select esb_seq_no from application where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// The number of applications updated, as text.
        /// </summary>
        public string saveSeqNo(string applicationNumber, string seqNo, IDbTransaction tx)
        {
            // An unknown application number updates nothing and returns "0" rather than raising an
            // error.
            return Execute("update application set esb_seq_no = @p1 where application_number = @p0", applicationNumber, seqNo).ToString();
        }

        /// <summary>
        /// The next number of the named sequence, or "" when no name is given.
        /// </summary>
        public string getSequence(string recordID, string sequenceName, IDbTransaction tx)
        {
            // sequenceName must not be null; the regclass cast resolves the text as a sequence
            // name, so a name with no such sequence makes the query fail, and each call advances
            // the sequence even if the number is never used.
            return sequenceName.Length == 0 ? string.Empty : Convert.ToString(Scalar("select nextval(@p0::regclass)", sequenceName));
        }

        /// <summary>
        /// The latest call logged for the applicant; callInfo stays as it is when there is none.
        /// </summary>
        public void ReadCallNumberSyncInfo(string applicationNumber, decimal identificationCode, ref CallNumberSyncInfo callInfo, IDbTransaction tx)
        {
            DataSet ds = new DataSet();
            // Ordering by log_id descending with limit 1 keeps only the row with the highest
            // log_id; older calls for the same applicant are ignored.
            Fill(ds, "Call", "select call_id, resp_code, resp_message from intelligent_call_request where application_no = @p0 and identification_code = @p1 order by log_id desc limit 1", applicationNumber, identificationCode);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                // An object passed in keeps its other members; only the three below are
                // overwritten.
                callInfo = callInfo ?? new CallNumberSyncInfo();
                // The as casts turn a DBNull column into null instead of throwing.
                callInfo.CALL_ID = row["call_id"] as string;
                callInfo.RESP_CODE = row["resp_code"] as string;
                callInfo.RESP_MESSAGE = row["resp_message"] as string;
            }
        }

        public void LogIntelligentCallRequest(GenericRequest<IntelligentCallRequest> callRequest, string respCode, string respMessage, IDbTransaction tx)
        {
            IntelligentCallRequest request = callRequest.Request;
            // One row per call: application number, identification code and call id come from the
            // request, the response code and message from the caller.
            Execute("insert into intelligent_call_request (application_no, identification_code, call_id, resp_code, resp_message) values (@p0, @p1, @p2, @p3, @p4)",
                request.Application_Number, request.Identification_Code, request.CALL_ID, respCode, respMessage);
        }

        public void IntelligentChkListItems(CallNumberItemsInfo item, IDbTransaction tx)
        {
            // Item rows and the XML rows inserted below share the application number,
            // identification code, call id and checklist code columns, so the two can be matched
            // on them.
            Execute("insert into intelligent_call_item (application_no, identification_code, call_id, checklist_cde, checklist_dsc, mandatory_ind) values (@p0, @p1, @p2, @p3, @p4, @p5)",
                item.APPLICATION_NO, item.IDENTIFICATION_CODE, item.CALL_ID, item.CHECKLIST_CDE, item.CHECKLIST_DSC, item.MANDATORY_IND);
        }

        public void InsertCheckListItemXML(CallNumberItemXmlInfo xml, IDbTransaction tx)
        {
            Execute("insert into intelligent_call_item_xml (application_no, identification_code, call_id, checklist_cde, xml_cde, xml_tag) values (@p0, @p1, @p2, @p3, @p4, @p5)",
                xml.APPLICATION_NO, xml.IDENTIFICATION_CODE, xml.CALL_ID, xml.CHECKLIST_CDE, xml.XML_CDE, xml.XML_TAG);
        }

        /// <summary>
        /// 1 when the request's applicant belongs to its application, else 0.
        /// </summary>
        public int CheckIntelligentCallRequest(GenericRequest<IntelligentCallRequest> callRequest, IDbTransaction tx)
        {
            // The raw count is returned, so duplicate applicant_type rows for the pair give more
            // than 1; any nonzero value means the applicant is on the application.
            return Convert.ToInt32(Scalar("select count(*) from applicant_type where application_number = @p0 and identification_code = @p1",
                callRequest.Request.Application_Number, callRequest.Request.Identification_Code));
        }

        /// <summary>
        /// The stored result of the call; requestInfo stays as it is when there is none.
        /// </summary>
        public void ReadIntelligentCallResultInfo(GenericRequest<IntelligentCallResultRequest> callRequest, ref INTELLIGENT_CALL_RESULT requestInfo, IDbTransaction tx)
        {
            DataSet ds = new DataSet();
            // There is no order by, so when several result rows match the call, which one becomes
            // row 0 is not fixed.
            Fill(ds, "Result", "select * from intelligent_call_result where application_no = @p0 and call_id = @p1", callRequest.Request.Application_Number, callRequest.Request.CALL_ID);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                requestInfo = requestInfo ?? new INTELLIGENT_CALL_RESULT();
                requestInfo.LIVING_ADDRESS_VERIFICATION = row["living_address_verification"] as string;
                requestInfo.EMPLOYMENT_VERIFICATION = row["employment_verification"] as string;
                requestInfo.CONTACT_NAME_VERIFICATION = row["contact_name_verification"] as string;
                requestInfo.CONTACT_PHONE_VERIFICATION = row["contact_phone_verification"] as string;
            }
        }
    }
}
