/*
 * Business-layer access to ESB-related persistence: per-application sequence numbers,
 * intelligent-call request logging and checks, call-result reads and sequence generation by record
 * type. Each method delegates to an ESBPO and passes exceptions to ExceptionHandler, mostly under
 * "BusinessPolicy". After a handled failure it returns an empty string or zero, or leaves the ref
 * argument as the PO left it. The methods create their own ESBPO per call, some inside using
 * blocks, while Dispose releases only the one made in the constructor.
 * ReadIntelligentCallResultInfo loads a result and then normalizes four verification fields
 * through SetIntelligentCallResult.
 */
using Cap.Business.Contracts.GenericInfos.IntelligentCallInterface;
using Cap.Exceptions;
using Cap.Infrastructure.Entities;
using Cap.Persistence.Components.ESB;
using System;
using System.Linq;

namespace Cap.Business.Components.ESB
{
    public class ESBBO: BusinessObject, IDisposable
    {
        public ESBBO()
        {
            PO = new Cap.Persistence.Components.ESB.ESBPO();
        }
        /// <summary>
        /// Returns the sequence saved for the application, or an empty string if the read fails and
        /// the handler returns.
        /// </summary>
        public string ReadSeqNo(string applicationNumber)
        {
            string SeqNo = string.Empty;
            try
            {
                SeqNo = new ESBPO().getSavedSequence(applicationNumber, null);
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return SeqNo;
        }
        /// <summary>
        /// Stores SeqNo against the application and returns the string saveSeqNo reports, or an
        /// empty string after a handled failure.
        /// </summary>
        public string SaveSeqNo(string applicationNumber, string SeqNo)
        {
            string response = string.Empty;
            try
            {
                response = new ESBPO().saveSeqNo(applicationNumber, SeqNo, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return response;
        }

        /// <summary>
        /// callInfo is passed by ref so the PO can fill or replace the caller's object; the using
        /// block disposes the per-call ESBPO even if the read throws.
        /// </summary>
        public void ReadCallNumberSyncInfo(string applicationNumber, decimal identificationCode, ref CallNumberSyncInfo callInfo)
        {
            try
            {
                using (ESBPO esbPO = new ESBPO())
                {
                    esbPO.ReadCallNumberSyncInfo(applicationNumber, identificationCode, ref callInfo, null);
                }
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
          
        }

        /// <summary>
        /// Logs the request header first. It then writes one checklist row per item and one XML row
        /// per item entry with a non-empty XML_TAG, all through the same ESBPO.
        /// </summary>
        public void LogIntelligentCallRequest(CAP.Business.Contracts.GenericRequest<CAP.Business.Contracts.IntelligentCallRequest> intellgentCallRequest, string respCode, string respMessage)
        {
            try
            {
                using (ESBPO esbPO = new ESBPO())
                {
                    esbPO.LogIntelligentCallRequest(intellgentCallRequest, respCode, respMessage, null);

                    #region CallNumberItems
                    // One CallNumberItemsInfo serves every item: the three key fields set here
                    // stay fixed, while the checklist fields are overwritten before each insert.
                    CallNumberItemsInfo callNumberItemsInfo = new CallNumberItemsInfo();
                    CallNumberItemXmlInfo callNumberItemXmlInfo = null;
                    callNumberItemsInfo.APPLICATION_NO = intellgentCallRequest.Request.Application_Number;
                    callNumberItemsInfo.IDENTIFICATION_CODE = intellgentCallRequest.Request.Identification_Code;
                    callNumberItemsInfo.CALL_ID = intellgentCallRequest.Request.CALL_ID;

                    // A null CheckList_Items makes ToList throw ArgumentNullException, which lands
                    // in the catch after the request header has already been logged.
                    foreach (CHECKLIST_ITEMS chkListItem in intellgentCallRequest.Request.CheckList_Items.ToList())
                    {
                        callNumberItemsInfo.CHECKLIST_CDE = chkListItem.CHECKLIST_CDE;
                        callNumberItemsInfo.CHECKLIST_DSC = chkListItem.CHECKLIST_DSC;
                        callNumberItemsInfo.MANDATORY_IND = chkListItem.MANDATORY_IND;
                        esbPO.IntelligentChkListItems(callNumberItemsInfo, null);

                        // Each item gets a new XML row object carrying its keys; within the item
                        // only XML_CDE and XML_TAG change between inserts. Example: an item with
                        // three XML entries, one of them with an empty tag, produces two
                        // InsertCheckListItemXML calls.
                        callNumberItemXmlInfo = new CallNumberItemXmlInfo();
                        callNumberItemXmlInfo.APPLICATION_NO = callNumberItemsInfo.APPLICATION_NO;
                        callNumberItemXmlInfo.IDENTIFICATION_CODE = callNumberItemsInfo.IDENTIFICATION_CODE;
                        callNumberItemXmlInfo.CALL_ID = callNumberItemsInfo.CALL_ID;
                        callNumberItemXmlInfo.CHECKLIST_CDE = callNumberItemsInfo.CHECKLIST_CDE;
                        // An item without XML entries still gets its checklist row; it just skips
                        // this loop.
                        if (chkListItem.CHECKLIST_ITEMS_XML != null)
                        {
                            foreach (CHECKLIST_XML chkListXML in chkListItem.CHECKLIST_ITEMS_XML.ToList())
                            {
                                if (!string.IsNullOrEmpty(chkListXML.XML_TAG))
                                {
                                    callNumberItemXmlInfo.XML_CDE = chkListXML.XML_CDE;
                                    callNumberItemXmlInfo.XML_TAG = chkListXML.XML_TAG;
                                    esbPO.InsertCheckListItemXML(callNumberItemXmlInfo, null);
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
          
        }

        /// <summary>
        /// Returns the PO's integer result; a handled failure also yields 0.
        /// </summary>
        public int CheckIntelligentCallRequest(CAP.Business.Contracts.GenericRequest<CAP.Business.Contracts.IntelligentCallRequest> intellgentCallRequest)
        {
            int response = 0;
            try
            {
                using (ESBPO esbPO = new ESBPO())
                {
                    response = esbPO.CheckIntelligentCallRequest(intellgentCallRequest, null);
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return response;
        }

        public void ReadIntelligentCallResultInfo(CAP.Business.Contracts.GenericRequest<CAP.Business.Contracts.IntelligentCallResultRequest> callRequest, ref INTELLIGENT_CALL_RESULT requestInfo)
        {
            try
            {
                using (ESBPO esbPO = new ESBPO())
                {
                    esbPO.ReadIntelligentCallResultInfo(callRequest, ref requestInfo, null);
                    // Normalization has to follow the read, because it works on the values the PO
                    // has just loaded into requestInfo.
                    SetIntelligentCallResult(ref requestInfo);
                }

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Reduces each of four verification fields to the trimmed text between the first and
        /// second ':'. For example, "Status : Verified" becomes "Verified" and "a:b:c" becomes "b".
        /// A field that is null, empty or has no ':' keeps its value. Errors here go to the
        /// "UIPolicy" policy, unlike the rest of the class.
        /// </summary>
        private void SetIntelligentCallResult(ref INTELLIGENT_CALL_RESULT requestInfo)
        {
            try
            {
                if (requestInfo != null)
                {
                    if (!string.IsNullOrEmpty(requestInfo.LIVING_ADDRESS_VERIFICATION))
                    {
                        var Words = requestInfo.LIVING_ADDRESS_VERIFICATION.Split(new char[] { ':' });
                        // Words.Length is at least 2 only when the value contains a colon.
                        if (Words.Length >= 2)
                        { requestInfo.LIVING_ADDRESS_VERIFICATION = Words[1].Trim(); }
                    }

                    if (!string.IsNullOrEmpty(requestInfo.EMPLOYMENT_VERIFICATION))
                    {
                        var Words = requestInfo.EMPLOYMENT_VERIFICATION.Split(new char[] { ':' });
                        if (Words.Length >= 2)
                        { requestInfo.EMPLOYMENT_VERIFICATION = Words[1].Trim(); }
                    }

                    if (!string.IsNullOrEmpty(requestInfo.CONTACT_NAME_VERIFICATION))
                    {
                        var Words = requestInfo.CONTACT_NAME_VERIFICATION.Split(new char[] { ':' });
                        if (Words.Length >= 2)
                        { requestInfo.CONTACT_NAME_VERIFICATION = Words[1].Trim(); }
                    }


                    if (!string.IsNullOrEmpty(requestInfo.CONTACT_PHONE_VERIFICATION))
                    {
                        var Words = requestInfo.CONTACT_PHONE_VERIFICATION.Split(new char[] { ':' });
                        if (Words.Length >= 2)
                        { requestInfo.CONTACT_PHONE_VERIFICATION = Words[1].Trim(); }
                    }


                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "UIPolicy");
            }



        }

        ~ESBBO()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases all resources currently in use
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only PO from the constructor is released here; the ESBPO instances made inside the
        /// methods are not reached, and the finalizer path releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && PO != null)
            {
                ((ESBPO)PO).Dispose();
                PO = null;
            }
        }

        /// <summary>
        /// Picks a stored procedure name from recordID and passes both to ESBPO.getSequence. Values
        /// "1" to "5" share one procedure, while "6", "7" and "8" each have their own.
        /// </summary>
        public  string getSequence(string recordID)
        {
            string response = string.Empty;

            string SP_Name = string.Empty;
            try
            {
                ESBPO EsbPO = new ESBPO();
                // The checks are independent, but at most one can match. Any other recordID,
                // including null, leaves SP_Name empty, and that empty name is still passed on.
                // Example: "7" selects CAP_CANCEL_SINGOFFSEQUENCE.
                if (recordID == "1")
                { SP_Name = "CAP_GETFBSEQUENCE"; }
                if (recordID == "2")
                { SP_Name = "CAP_GETFBSEQUENCE"; }
                if (recordID == "3")
                { SP_Name = "CAP_GETFBSEQUENCE"; }
                if (recordID == "4")
                { SP_Name = "CAP_GETFBSEQUENCE"; }
                if (recordID == "5")
                { SP_Name = "CAP_GETFBSEQUENCE"; }
                if (recordID == "6")
                { SP_Name = "CAP_INITIATE_SINGOFFSEQUENCE"; }
                if (recordID == "7")
                { SP_Name = "CAP_CANCEL_SINGOFFSEQUENCE"; }
                if (recordID == "8")
                { SP_Name = "CAPINTELLIGENT_CALLSEQUENCE"; }

                response = EsbPO.getSequence(recordID, SP_Name, null);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return response;
        }

    }
}
