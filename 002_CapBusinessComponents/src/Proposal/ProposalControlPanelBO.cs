/*
 * Gives callers the proposal control panel operations: control panel and search grid reads,
 * templates, dropdown lists, task counts and pending application numbers, and updates to users,
 * statuses, interface rows and credit bureau records. Nearly every public method has the same
 * shape: create an empty or default result, call one persistence method inside a try, pass any
 * exception to ExceptionHandler.HandleException with the "BusinessPolicy" policy, and return the
 * result. The inherited PO field, set to a ProposalControlPanelPO by the constructor, serves
 * several reads and is released only in Dispose. Many other persistence objects are created per
 * call and disposed in a finally block. If the handler returns rather than rethrowing, callers get
 * the starting default value.
 */
using System;
using System.Data;
using SolvaBex.Core.Entities.Collection;

using Cap.Persistence.DataContracts;

using Cap.Business.Components.ExternalInterfaces;

using Cap.Persistence.Components;
using Cap.Persistence.Components.Proposal;

using Cap.Infrastructure.Entities;
using Cap.Infrastructure.Entities.Proposal;

using Cap.Infrastructure.Caching.Controls;

using Cap.Exceptions;

using Biz = CAP.Business.Contracts.Proposal;

namespace Cap.Business.Components.Proposal
{
    /// <summary>
    /// Derives from BusinessObject, which supplies the PO field that the constructor fills and
    /// Dispose releases; implements IDisposable so callers can free that PO and the extension
    /// number PO at a point they choose.
    /// </summary>
    public class ProposalControlPanelBO : BusinessObject, IDisposable
    {
        /// <summary>
        /// Holds the credit bureau persistence object only while CreditBureauValues runs; that
        /// call's finally block disposes it and sets it back to null, so the field is null between
        /// calls.
        /// </summary>
        private CreditBureauPO CBPO;
        /// <summary>
        /// Extension number PO
        /// </summary>
        private ExtensionNumberPO extNumberPO;
        /// <summary>
        /// Read, the grid reads, GetApplicationStatus, GetApplicationInfo, GetPrintAuthorization,
        /// GetApplicantType and ValidateMiniProposal all cast PO back to ProposalControlPanelPO, so
        /// assigning another PO type here would make those casts fail inside their try blocks.
        /// </summary>
        public ProposalControlPanelBO()
        {
            PO = new ProposalControlPanelPO();
        }
        /// <summary>
        /// ReadTemplate and SearchTemplate each replace this with a fresh instance at their start,
        /// then dispose it and set it to null in their finally blocks.
        /// </summary>
        ProposalApplicationPO applicationTemplatePO = new ProposalApplicationPO();
        /// <summary>
        /// The four dropdown reads each replace this with a fresh instance, then dispose it and set
        /// it to null in their finally blocks.
        /// </summary>
        ProposalControlPanelDDLPO proposalControlPanelDDLPO = new ProposalControlPanelDDLPO();
        /// <summary>
        /// InsertInterfaceValues and UpdateInterfaceValues each replace this with a fresh instance,
        /// then dispose it and set it to null in their finally blocks.
        /// </summary>
        private InterfaceTablePO InterfacePO = new InterfaceTablePO();
        /// <summary>
        /// The persistence call fills the entity's DataSource in place instead of returning data,
        /// so the entity is created first and returned in every case. After a handled failure it
        /// holds whatever was loaded before the error, possibly nothing.
        /// </summary>
        public ProposalControlPanel Read(DateTime applicationDate, string userId)
        {
            ProposalControlPanel proposalControlPanelEntity = new ProposalControlPanel();
            try
            {
                ((ProposalControlPanelPO)PO).Read(applicationDate, userId, proposalControlPanelEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return proposalControlPanelEntity;
        }

        /// <summary>
        /// Returns the table the PO builds from the search options, with the authorization flag
        /// passed through unchanged. The empty table created first is what the caller receives when
        /// the call fails and the handler returns.
        /// </summary>
        public DataTable Read(ProposalCPSearchOpts pPCPOptions, bool isAuthorizedUser)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = ((ProposalControlPanelPO)PO).Read(pPCPOptions, isAuthorizedUser, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return dt;
        }
        /// <summary>
        /// Same shape as the search Read, but routed to the PO's contract printing query. The
        /// options and flag pass through untouched, and an empty table comes back on a handled
        /// failure.
        /// </summary>
        public DataTable contractPrintingPanelRead(ProposalCPSearchOpts pPCPOptions, bool isAuthorizedUser)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = ((ProposalControlPanelPO)PO).contractPrintingPanelRead(pPCPOptions, isAuthorizedUser, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return dt;
        }
        
        /// <summary>
        /// Returns a typed collection rather than a DataTable. The empty collection built first is
        /// the result when the dynamic query fails and the handler does not rethrow.
        /// </summary>
        public GenericCollection<Biz.Capproposalcplookup> ReadCP(ProposalCPSearchOpts pPCPOptions, bool isAuthorizedUser)
        {
            // Uses the NFS persistence layer and builds the query dynamically from the search
            // options; it is not routed through the shared PO.
            NFS.Persistence.DAL.Proposal.CapproposalcplookupPO cpPo = new NFS.Persistence.DAL.Proposal.CapproposalcplookupPO(null);
            GenericCollection<Biz.Capproposalcplookup> cpCol = new GenericCollection<Biz.Capproposalcplookup>();
            try
            {                
                cpCol = cpPo.ReadDynamicQuery(pPCPOptions, isAuthorizedUser);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return cpCol;
        }

        /// <summary>
        /// Fills the entity's DataSource with template data for the user. The finally block
        /// disposes the PO and clears the field whether or not the read succeeded, so the field is
        /// null after this returns.
        /// </summary>
        public ApplicationEntity ReadTemplate(string userId)
        {
            ApplicationEntity applicationEntity = new ApplicationEntity();
            applicationTemplatePO = new ProposalApplicationPO();
            try
            {
                applicationTemplatePO.ReadTemplate(userId, applicationEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                applicationTemplatePO.Dispose();
                applicationTemplatePO = null;
            }
            return applicationEntity;
        }

        /// <summary>
        /// Delegates to a new ProposalPO and returns its string unchanged. An empty string
        /// therefore means either an empty answer or a handled failure.
        /// </summary>
        public string CheckApprovalUser(string applicationNumber)
        {
            string result = "";
            try
            {
                result = new ProposalPO().CheckApprovalUser(applicationNumber, null);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return result;
        }
        /// <summary>
        /// Same pattern as CheckApprovalUser, but calls the PO's CheckUser. The result is an empty
        /// string if the call fails and the handler returns.
        /// </summary>
        public string CheckUser(string applicationNumber)
        {
            string result = "";
            try
            {
                result = new ProposalPO().CheckUser(applicationNumber, null);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return result;
        }
        /// <summary>
        /// Writes the user against the application through a new ProposalPO. Nothing is returned,
        /// so a failure reaches the caller only if the handler rethrows.
        /// </summary>
        public void updateApprovalUser(string applicationNumber, string p_UserId)
        {
            try
            {
                new ProposalPO().updateApprovalUser(applicationNumber, p_UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Same pattern as updateApprovalUser, but calls the PO's checking-user update. A failure
        /// shows only if the handler rethrows.
        /// </summary>
        public void updateCheckingUser(string applicationNumber, string p_UserId)
        {
            try
            {
                new ProposalPO().updateCheckingUser(applicationNumber, p_UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Passes the status text straight to the PO without checking its value here. Like the
        /// other void updates, a failure shows only if the handler rethrows.
        /// </summary>
        public void UpdateCPStatus(string applicationNumber, string p_Status)
        {
            try
            {
                new ProposalPO().UpdateCPStatus(applicationNumber, p_Status);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Same lifetime handling as ReadTemplate, but narrows the read by the template description
        /// as well as the user.
        /// </summary>
        public ApplicationEntity SearchTemplate(string userId, string templateDesc)
        {
            ApplicationEntity applicationEntity = new ApplicationEntity();
            applicationTemplatePO = new ProposalApplicationPO();
            try
            {
                applicationTemplatePO.SearchTemplate(userId, templateDesc, applicationEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                applicationTemplatePO.Dispose();
                applicationTemplatePO = null;
            }
            return applicationEntity;
        }

        /// <summary>
        /// The four dropdown reads share one shape: create a new DDL PO, fill the entity's
        /// DataSource, then dispose the PO and clear the field in finally. The entity comes back
        /// even if the fill fails.
        /// </summary>
        public ProposalControlPanel ReadApplicationStatus()
        {
            ProposalControlPanel proposalControlPanelEntity = new ProposalControlPanel();
            proposalControlPanelDDLPO = new ProposalControlPanelDDLPO();
            try
            {
                proposalControlPanelDDLPO.ReadAllRequestStatus(proposalControlPanelEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                proposalControlPanelDDLPO.Dispose();
                proposalControlPanelDDLPO = null;
            }
            return proposalControlPanelEntity;
        }

        /// <summary>
        /// Fills the entity with vehicle types. It creates the PO before the entity, which has no
        /// effect on the result.
        /// </summary>
        public ProposalControlPanel ReadVehicleTypes()
        {
            proposalControlPanelDDLPO = new ProposalControlPanelDDLPO();
            ProposalControlPanel proposalControlPanelEntity = new ProposalControlPanel();
            try
            {
                proposalControlPanelDDLPO.ReadAllVehicleTypes(proposalControlPanelEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                proposalControlPanelDDLPO.Dispose();
                proposalControlPanelDDLPO = null;
            }
            return proposalControlPanelEntity;
        }

        /// <summary>
        /// Unlike the other dropdown reads, passes the user ID as the last argument, after the
        /// null.
        /// </summary>
        public ProposalControlPanel ReadUserName(string userID)
        {
            proposalControlPanelDDLPO = new ProposalControlPanelDDLPO();
            ProposalControlPanel proposalControlPanelEntity = new ProposalControlPanel();
            try
            {
                proposalControlPanelDDLPO.ReadAllUserName(proposalControlPanelEntity.DataSource, null, userID);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                proposalControlPanelDDLPO.Dispose();
                proposalControlPanelDDLPO = null;
            }
            return proposalControlPanelEntity;
        }
        /// <summary>
        /// Fills the entity with product types, using the same create, fill, dispose and clear
        /// sequence as the other dropdown reads.
        /// </summary>
        public ProposalControlPanel ReadProductTypes()
        {
            proposalControlPanelDDLPO = new ProposalControlPanelDDLPO();
            ProposalControlPanel proposalControlPanelEntity = new ProposalControlPanel();
            try
            {
                proposalControlPanelDDLPO.ReadAllProductType(proposalControlPanelEntity.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                proposalControlPanelDDLPO.Dispose();
                proposalControlPanelDDLPO = null;
            }
            return proposalControlPanelEntity;
        }

        /// <summary>
        /// Forwards the panel to InsertInterfaceValues, which owns the PO lifetime and the error
        /// handling.
        /// </summary>
        public void CB_InterfaceTableValues(ProposalControlPanel proposalControlpanel)
        {
            InsertInterfaceValues(proposalControlpanel);
        }

        /// <summary>
        /// Inserts rows from the panel's DataSource, with both trailing arguments null. The finally
        /// block disposes and clears InterfacePO even when the insert fails.
        /// </summary>
        public void InsertInterfaceValues(ProposalControlPanel proposalControlPanel)
        {
            InterfacePO = new InterfaceTablePO();
            try
            {
                InterfacePO.Insert(proposalControlPanel.DataSource, null, null);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                InterfacePO.Dispose();
                InterfacePO = null;
            }

        }
        /// <summary>
        /// Inserts a credit bureau record keyed only by the application number. CBPO is created
        /// here and released in finally, so it is never left open.
        /// </summary>
        public void CreditBureauValues(string Application_number)
        {
            CBPO = new CreditBureauPO();
            try
            {
                CBPO.InsertCBRecord(Application_number);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                CBPO.Dispose();
                CBPO = null;
            }

        }

        /// <summary>
        /// Uses a local ProposalControlPanelPO rather than the shared PO and disposes it in
        /// finally, so the shared PO stays usable for later calls. Returns string.Empty on a
        /// handled failure.
        /// </summary>
        public string GetApplicationNumberWaitingForChecking(string UserId)
        {
            string appNo = string.Empty;
            ProposalControlPanelPO controlPanelPO = new ProposalControlPanelPO();
            try
            {
                appNo = controlPanelPO.GetApplicationNumberWaitingForChecking(UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                controlPanelPO.Dispose();
                controlPanelPO = null;
            }
            return appNo;
        }

        /// <summary>
        /// Same as the checking variant but asks for the application waiting for approval. It also
        /// uses a disposed local PO and returns string.Empty on a handled failure.
        /// </summary>
        public string GetApplicationNumberWaitingForApproval(string UserId)
        {
            string appNo = string.Empty;
            ProposalControlPanelPO controlPanelPO = new ProposalControlPanelPO();
            try
            {
                appNo = controlPanelPO.GetApplicationNumberWaitingForApproval(UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                controlPanelPO.Dispose();
                controlPanelPO = null;
            }
            return appNo;
        }

        /// <summary>
        /// Returns 0 when the call fails and the handler returns, which looks the same to the
        /// caller as having no tasks.
        /// </summary>
        public int GetTaskForApprovalCount(string UserId)
        {
            int taskCount = 0;
            ProposalControlPanelPO controlPanelPO = new ProposalControlPanelPO();
            try
            {
                taskCount = controlPanelPO.GetTaskForApprovalCount(UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                controlPanelPO.Dispose();
                controlPanelPO = null;
            }
            return taskCount;
        }

        /// <summary>
        /// Same local PO pattern as GetTaskForApprovalCount, but counts the user's general tasks. A
        /// handled failure also yields 0.
        /// </summary>
        public int GetTaskCount(string UserId)
        {
            int taskCount = 0;
            ProposalControlPanelPO controlPanelPO = new ProposalControlPanelPO();
            try
            {
                taskCount = controlPanelPO.GetTaskCount(UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                controlPanelPO.Dispose();
                controlPanelPO = null;
            }
            return taskCount;
        }

        /// <summary>
        /// Returns whatever string UpdateWKIndicator reports for the application. The empty string
        /// comes back on a handled failure, and the PO is disposed and cleared in finally.
        /// </summary>
        public string UpdateInterfaceValues(string strApplicationNo)
        {
            InterfacePO = new InterfaceTablePO();
            string result = "";
            try
            {
                result = InterfacePO.UpdateWKIndicator(strApplicationNo, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                InterfacePO.Dispose();
                InterfacePO = null;
            }
            return result;
        }

        /// <summary>
        /// Uses a local PO disposed in finally. A failure shows only if the handler rethrows.
        /// </summary>
        public void UpdateStatusWaitingForChecking(string application_no)
        {
            ProposalControlPanelPO controlPanelPO = new ProposalControlPanelPO();
            try
            {
                controlPanelPO.UpdateStatusWaitingForChecking(application_no);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
                
            }
            finally
            {
                controlPanelPO.Dispose();
                controlPanelPO = null;
                
            }
        }

        /// <summary>
        /// Passes the status code through without checking it here, using a local PO that is
        /// disposed in finally.
        /// </summary>
        public void ChangeApplicationStatus(string applicationId, string statusCode)
        {
            ProposalControlPanelPO controlPanelPO = new ProposalControlPanelPO();
            try
            {
                controlPanelPO.ChangeApplicationStatus(applicationId, statusCode);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                controlPanelPO.Dispose();
                controlPanelPO = null;
            }
        }

        /// <summary>
        /// Reads through the shared PO, so it needs Dispose not to have run. After Dispose sets PO
        /// to null, the cast yields null and the call raises a NullReferenceException inside the
        /// try, which goes to the handler.
        /// </summary>
        public string GetApplicationStatus(string appNo)
        {
            string appStatus = string.Empty;
            try
            {
                appStatus = ((ProposalControlPanelPO)PO).GetApplicationStatus(appNo);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return appStatus;
        }

        /// <summary>
        /// The local is named for a date, but the method returns whatever string the PO's
        /// GetApplicationInfo gives, unchanged, or string.Empty on a handled failure.
        /// </summary>
        public string GetApplicationInfo(string appNo)
        {
            string applicationDate = string.Empty;
            try
            {
                applicationDate = ((ProposalControlPanelPO)PO).GetApplicationInfo(appNo);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return applicationDate;
        }

        /// <summary>
        /// Returns the PO's answer as a string, not a bool, so the caller interprets it. The empty
        /// string comes back on a handled failure.
        /// </summary>
        public string GetPrintAuthorization(string appNo, string userName)
        {
            string canPrint = string.Empty;
            try
            {
                canPrint = ((ProposalControlPanelPO)PO).GetPrintAuthorization(appNo, userName);

            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return canPrint;
        }



        /// <summary>
        /// Reads the applicant type through the shared PO and returns it as given, or string.Empty
        /// on a handled failure.
        /// </summary>
        public string GetApplicantType(string appNo)
        {
            string appType = string.Empty;
            try
            {
                appType = ((ProposalControlPanelPO)PO).GetApplicantType(appNo);
 
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return appType;
        }
        /// <summary>
        /// Stores the new ExtensionNumberPO in the field rather than a local, so it stays open
        /// after the call and is released by Dispose(true).
        /// </summary>
        public string GetExtNumber(string appNo)
        {
            string number = string.Empty;
            try
            {
                extNumberPO = new ExtensionNumberPO();
                number = extNumberPO.GetExtNumber(appNo);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return number;
        }
        /// <summary>
        /// Uses the fully qualified OccupationCodePO type and returns its code string, or
        /// string.Empty on a handled failure.
        /// </summary>
        public string GetOccupationCode(string appNo)
        {
            string occupationCode = string.Empty;
            Persistence.Components.Proposal.OccupationCodePO objPO;
            try
            {
                objPO = new Persistence.Components.Proposal.OccupationCodePO();
                occupationCode = objPO.OccupationCode(appNo);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return occupationCode;
        }
        /// <summary>
        /// This Function returns boolean value, TRUE if any one contract activate for the requested Application Number
        /// </summary>
        /// <param name="applicationNumber">It is to check activation for the selected application number</param>
        /// <returns>TRUE if any one contract activate for the requested Application Number</returns>
        public bool isContractActivated(string applicationNumber)
        {
            // One or more rows yield true. Zero rows, or any exception passed to the handler, fall
            // through to false. For example, two activated contracts give Rows.Count 2 and return
            // true.
            ProposalPO proposalPO; 
            DataTable activatedContracts;
            try
            {
                proposalPO = new ProposalPO();
                activatedContracts = proposalPO.ActivatedContracts(applicationNumber);
                if (activatedContracts.Rows.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Cap.Exceptions.ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return false;
        }
        /// <summary>
        /// Maps the PO's integer edit status to the enum: 1 Approved, 2 Rejected, 3 Re_Submit, 4
        /// Mini_Proposal_Cancelled, 5 and 6 both Last_application_was_Blacklisted. Any other value,
        /// such as 0 or 7, maps to Request_Processed.
        /// </summary>
        public Infrastructure.Entities.Enum.MiniProposalResult ValidateMiniProposal(string applicationNumber)
        {
            int value = 0;
            try
            {
                value = ((ProposalControlPanelPO)PO).GetMiniProposalEditStatus(applicationNumber);
                switch (value)
                {
                    case 1:
                        return Infrastructure.Entities.Enum.MiniProposalResult.Approved;
                    case 2:
                        return Infrastructure.Entities.Enum.MiniProposalResult.Rejected;
                    case 3:
                        return Infrastructure.Entities.Enum.MiniProposalResult.Re_Submit;                      
                    case 4:
                        return Infrastructure.Entities.Enum.MiniProposalResult.Mini_Proposal_Cancelled;
                    case 5:
                        return Infrastructure.Entities.Enum.MiniProposalResult.Last_application_was_Blacklisted;
                    case 6:
                        return Infrastructure.Entities.Enum.MiniProposalResult.Last_application_was_Blacklisted;                      
                    default:
                        return Infrastructure.Entities.Enum.MiniProposalResult.Request_Processed;                     
                }
            }
            catch (Exception ex)
            {
                Cap.Exceptions.ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            // Every switch branch returns, so this line is reached only when the PO call throws
            // and the handler returns; a failure therefore reads as Request_Processed.
            return Infrastructure.Entities.Enum.MiniProposalResult.Request_Processed;
        }
        #region IDisposable Members

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization. It
        /// passes false, so the finalizer thread touches no managed PO.
        /// </summary>
        ~ProposalControlPanelBO()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes the managed POs, then tells the garbage collector to skip the finalizer, which
        /// has nothing left to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the shared PO and the kept extension number PO only when disposing is true.
        /// Each is set to null after disposal, so a second Dispose call skips both.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PO != null)
                {
                    ((ProposalControlPanelPO)PO).Dispose();
                    PO = null;
                }
                if (extNumberPO != null)
                {
                    extNumberPO.Dispose();
                    extNumberPO = null;
                }
            }
        }

        #endregion
    }
}
