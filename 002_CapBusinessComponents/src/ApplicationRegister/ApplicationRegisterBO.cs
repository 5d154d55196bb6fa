/*
 * Business layer for the application register and proposal control panel. It reads search results,
 * templates, lookup lists, task counts and application details, and it records checker and
 * approver assignments, status changes, and interface and credit bureau rows, each by delegating
 * to a persistence object. The query and update methods wrap their call in a try/catch that passes
 * the exception to ExceptionHandler under the "BusinessPolicy" policy. If the handler returns, the
 * method hands back a default such as an empty entity, an empty string, 0, false or
 * MiniProposalResult.Error. Persistence objects come from three places: the PO field set in the
 * constructor and released by Dispose, fields or locals created per call and disposed in a finally
 * block, and per-call instances that are not disposed here.
 */
namespace Cap.Business.Components.ApplicationRegister
{
    using System;
    using System.Data;

    using CAP.Business.Contracts.Proposal;
    using Cap.Exceptions;
    using Cap.Infrastructure.Entities;
    using Cap.Infrastructure.Entities.ApplicationRegister;
    using Cap.Infrastructure.Entities.Enum;
    using Cap.Infrastructure.Entities.Proposal;
    using Cap.Persistence.Components.ApplicationRegister;
    using Cap.Persistence.Components.Proposal;
    using NetSol.Core.Entities.Collection;

    public class ApplicationRegisterBO : BusinessObject, IDisposable
    {
        /// <summary>
        /// Created by CreditBureauValues, then disposed and cleared in its finally block, so it
        /// holds an object only during that call.
        /// </summary>
        private CreditBureauPO CBPO;

        /// <summary>
        /// Set by GetExtNumber and kept until Dispose, which is the only place it is released.
        /// </summary>
        private ExtensionNumberPO extNumberPO;

        /// <summary>
        /// The initializer creates an instance, but ReadTemplate and SearchTemplate each replace it
        /// and then dispose and null it in their finally blocks. After either runs, the field stays
        /// null until the next call.
        /// </summary>
        private ProposalApplicationPO applicationTemplatePO = new ProposalApplicationPO();

        /// <summary>
        /// ReadApplicationStatus, ReadVehicleTypes, ReadUserName and ReadProductTypes each recreate
        /// this object per call and release it in finally. Dispose(bool) does not touch it.
        /// </summary>
        private ProposalControlPanelDDLPO proposalControlPanelDDLPO = new ProposalControlPanelDDLPO();

        /// <summary>
        /// Recreated by InsertInterfaceValues and UpdateInterfaceValues and released in their
        /// finally blocks.
        /// </summary>
        private InterfaceTablePO InterfacePO = new InterfaceTablePO();

        public ApplicationRegisterBO()
        {
            // This PO serves the two Read overloads, the GetApplication*, GetPrintAuthorization
            // and GetApplicantType lookups, and ValidateMiniProposal, and it stays until Dispose.
            // Those methods cast it to the persistence type each needs.
            this.PO = new Persistence.Components.ApplicationRegister.ApplicationRegisterPO();
        }

        /// <summary>
        /// This method reads the proposal control panel details for the given date and user
        /// into a ProposalControlPanel entity object.
        /// </summary>
        /// <returns>A ProposalControlPanel entity that holds the records.</returns>
        public ProposalControlPanel Read(DateTime applicationDate, string userId)
        {
            // The persistence call fills proposalControlPanel.DataSource in place, so the entity
            // is returned even when the call fails and the handler returns.
            var proposalControlPanel = new ProposalControlPanel();
            
            try
            {
                ((ProposalControlPanelPO)this.PO).Read(applicationDate, userId, proposalControlPanel.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return proposalControlPanel;
        }

        /// <summary>
        /// This method adds the details of all the application register in a Data Table
        /// entity object.
        /// </summary>
        /// <returns>A DataTable that holds all the records.</returns>
        public DataTable Read(ApplicationRegisterSearchOpts pPCPOptions, bool isAuthorizedUser)
        {
            // Unlike the entity readers, this overload gets a new DataTable back from the
            // persistence object. The empty one created here is returned only if that call throws
            // and the handler returns.
            var applicationRegister = new DataTable();

            try
            {
                applicationRegister = ((ApplicationRegisterPO)this.PO).Read(pPCPOptions, isAuthorizedUser);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return applicationRegister;
        }

        public GenericCollection<Capproposalcplookup> ReadCP(ProposalCPSearchOpts pPCPOptions, bool isAuthorizedUser)
        {
            // A fresh lookup persistence object is built for each call with a null constructor
            // argument. The search options and the isAuthorizedUser flag go straight to
            // ReadDynamicQuery.
            var cpPO = new NFS.Persistence.DAL.Proposal.CapproposalcplookupPO(null);
            // This empty collection is what the caller gets if the query throws and the handler
            // returns.
            GenericCollection<Capproposalcplookup> proposalCP = new GenericCollection<Capproposalcplookup>();

            try
            {
                proposalCP = cpPO.ReadDynamicQuery(pPCPOptions, isAuthorizedUser);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return proposalCP;

        }


        public ApplicationEntity ReadTemplate(string userId)
        {
            var applicationEntity = new ApplicationEntity();
            // A new persistence object is made per call. The finally block disposes it and nulls
            // the field whether or not ReadTemplate succeeds.
            this.applicationTemplatePO = new ProposalApplicationPO();

            try
            {
                this.applicationTemplatePO.ReadTemplate(userId, applicationEntity.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                this.applicationTemplatePO.Dispose();
                this.applicationTemplatePO = null;
            }

            return applicationEntity;
        }

        public string CheckApprovalUser(string applicationNumber)
        {
            // Starts empty, so a failed lookup yields an empty string when the handler returns. A
            // new ProposalPO is created for the query.
            string User = "";
            try
            {
                User = new ProposalPO().CheckApprovalUser(applicationNumber);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return User;
        }

        public string CheckUser(string applicationNumber)
        {
            // Same pattern as CheckApprovalUser, but it asks ProposalPO.CheckUser.
            string User = "";
            try
            {
                User = new ProposalPO().CheckUser(applicationNumber);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return User;
        }

        public void updateApprovalUser(string applicationNumber, string p_UserId)
        {
            try
            {
                // Writes p_UserId against the application through a new ProposalPO. Nothing is
                // returned, so a failure shows only through the exception handler.
                new ProposalPO().updateApprovalUser(applicationNumber, p_UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        public void updateCheckingUser(string applicationNumber, string p_UserId)
        {
            try
            {
                // Same as updateApprovalUser, but it records the checking user.
                new ProposalPO().updateCheckingUser(applicationNumber, p_UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        public void UpdateCPStatus(string applicationNumber, string p_Status)
        {
            try
            {
                // p_Status is passed to the persistence layer unchanged; its value is not checked
                // here.
                new ProposalPO().UpdateCPStatus(applicationNumber, p_Status);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }


        public ApplicationEntity SearchTemplate(string userId, string templateDesc)
        {
            var applicationEntity = new ApplicationEntity();
            // Like ReadTemplate, but it filters by templateDesc as well as userId.
            this.applicationTemplatePO = new ProposalApplicationPO();

            try
            {
                this.applicationTemplatePO.SearchTemplate(userId, templateDesc, applicationEntity.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                this.applicationTemplatePO.Dispose();
                this.applicationTemplatePO = null;
            }

            return applicationEntity;
        }

        public ProposalControlPanel ReadApplicationStatus()
        {
            // The four lookup readers below share this field. Each recreates it at the start and
            // clears it in finally, so the object never outlives a single call.
            this.proposalControlPanelDDLPO = new ProposalControlPanelDDLPO();
            var proposalControlPanel = new ProposalControlPanel();

            try
            {
                this.proposalControlPanelDDLPO.ReadAllRequestStatus(proposalControlPanel.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                this.proposalControlPanelDDLPO.Dispose();
                this.proposalControlPanelDDLPO = null;
            }

            return proposalControlPanel;
        }

        public ProposalControlPanel ReadVehicleTypes()
        {
            this.proposalControlPanelDDLPO = new ProposalControlPanelDDLPO();
            var proposalControlPanel = new ProposalControlPanel();

            try
            {
                this.proposalControlPanelDDLPO.ReadAllVehicleTypes(proposalControlPanel.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                this.proposalControlPanelDDLPO.Dispose();
                this.proposalControlPanelDDLPO = null;
            }

            return proposalControlPanel;
        }

        public ProposalControlPanel ReadUserName(string userID)
        {
            this.proposalControlPanelDDLPO = new ProposalControlPanelDDLPO();
            var proposalControlPanel = new ProposalControlPanel();

            try
            {
                // The null second argument goes to ReadAllUserName as is; userID is passed as the
                // third argument.
                this.proposalControlPanelDDLPO.ReadAllUserName(proposalControlPanel.DataSource,null, userID);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                this.proposalControlPanelDDLPO.Dispose();
                this.proposalControlPanelDDLPO = null;
            }

            return proposalControlPanel;
        }

        public ProposalControlPanel ReadProductTypes()
        {
            this.proposalControlPanelDDLPO = new ProposalControlPanelDDLPO();
            var proposalControlPanel = new ProposalControlPanel();

            try
            {
                this.proposalControlPanelDDLPO.ReadAllProductType(proposalControlPanel.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                this.proposalControlPanelDDLPO.Dispose();
                this.proposalControlPanelDDLPO = null;
            }

            return proposalControlPanel;
        }

        /// <summary>
        /// CB_s the interface table values.
        /// </summary>
        /// <param name="proposalControlpanel">The proposal control panel.</param>
        public void CB_InterfaceTableValues(ProposalControlPanel proposalControlpanel)
        {
            // Delegates to InsertInterfaceValues, so both names insert the same interface rows.
            this.InsertInterfaceValues(proposalControlpanel);
        }

        public void InsertInterfaceValues(ProposalControlPanel proposalControlPanel)
        {
            this.InterfacePO = new InterfaceTablePO();

            try
            {
                // Whatever the caller placed in the control panel's DataSource is what gets
                // inserted.
                this.InterfacePO.Insert(proposalControlPanel.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                this.InterfacePO.Dispose();
                this.InterfacePO = null;
            }
        }

        public void CreditBureauValues(string Application_number)
        {
            this.CBPO = new CreditBureauPO();

            try
            {
                this.CBPO.InsertCBRecord(Application_number);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                this.CBPO.Dispose();
                this.CBPO = null;
            }
        }

        /// <summary>
        /// Gets the application number for the last waiting for checking
        /// </summary>
        /// <returns></returns>
        public string GetApplicationNumberWaitingForChecking(string UserId)
        {
            // An empty string is the result when the lookup throws and the handler returns. The
            // local PO is disposed in finally either way.
            string applicationNumber = string.Empty;

            ProposalControlPanelPO pPO = new ProposalControlPanelPO();

            try
            {
                applicationNumber = pPO.GetApplicationNumberWaitingForChecking(UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                pPO.Dispose();
                pPO = null;
            }

            return applicationNumber;

        }

        public string GetApplicationNumberWaitingForApproval(string UserId)
        {
            string applicationNumber = string.Empty;
            // Same fallback and per-call dispose as GetApplicationNumberWaitingForChecking, but
            // for approval.
            ProposalControlPanelPO cpPO = new ProposalControlPanelPO();

            try
            {
                applicationNumber = cpPO.GetApplicationNumberWaitingForApproval(UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                cpPO.Dispose();
                cpPO = null;
            }

            return applicationNumber;
        }

        public int GetTaskForApprovalCount(string UserId)
        {
            // Stays 0 if the count fails and the handler returns, so a 0 does not by itself mean
            // there are no tasks.
            int taskForApprovalCount = 0;
            ProposalControlPanelPO cpPO=new ProposalControlPanelPO();

            try
            {
                taskForApprovalCount = cpPO.GetTaskForApprovalCount(UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                cpPO.Dispose();
                cpPO = null;
            }

            return taskForApprovalCount;

        }

        public int GetTaskCount(string UserId)
        {
            // Same fallback of 0 as GetTaskForApprovalCount.
            int taskCount = 0;
            ProposalControlPanelPO cpPO = new ProposalControlPanelPO();

            try
            {
                taskCount = cpPO.GetTaskCount(UserId);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                cpPO.Dispose();
                cpPO = null;
            }

            return taskCount;
        }

        public string UpdateInterfaceValues(string strApplicationNo) {

            this.InterfacePO = new InterfaceTablePO();

            // Holds whatever UpdateWKIndicator returns. An empty result means either that the
            // update threw and the handler returned, or that the persistence layer itself returned
            // an empty string.
            string result = "";
            try
            {
                result = this.InterfacePO.UpdateWKIndicator(strApplicationNo);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            finally
            {
                this.InterfacePO.Dispose();
                this.InterfacePO = null;
            }
            return result;
        }

        public void UpdateStatusWaitingForChecking(string application_no)
        {
            ProposalControlPanelPO cpPO = new ProposalControlPanelPO();
            try
            {
                cpPO.UpdateStatusWaitingForChecking(application_no);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                cpPO.Dispose();
                cpPO = null;
            }
        }

        public void ChangeApplicationStatus(string applicationId,string statusCode)
        {
            ProposalControlPanelPO cpPO = new ProposalControlPanelPO();
            try
            {
                // statusCode is forwarded unchanged to the persistence call.
                cpPO.ChangeApplicationStatus(applicationId, statusCode);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            finally
            {
                cpPO.Dispose();
                cpPO = null;
            }
        }

        public string GetApplicationStatus(string appNo)
        {
            string result = string.Empty;
            try
            {
                // Uses the constructor's PO rather than a per-call object. After Dispose, PO is
                // null, so the call throws a NullReferenceException inside the try and the handler
                // receives it.
                result = ((ProposalControlPanelPO)PO).GetApplicationStatus(appNo);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return result;
        }

        public string GetApplicationInfo(string appNo)
        {
            string result = string.Empty;
            try
            {
                // Same shared-PO pattern and empty-string fallback as GetApplicationStatus.
                result = ((ProposalControlPanelPO)PO).GetApplicationInfo(appNo);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return result;
        }

        public string GetPrintAuthorization(string appNo, string userName)
        {
            string result = string.Empty;
            try
            {
                // Same shared-PO pattern, with the user name passed alongside the application
                // number.
                result = ((ProposalControlPanelPO)PO).GetPrintAuthorization(appNo, userName);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return result;
        }

        public string GetApplicantType(string appNo)
        {
            string result = string.Empty;
            try
            {
                // Same shared-PO pattern and empty-string fallback as GetApplicationStatus.
                result = ((ProposalControlPanelPO)PO).GetApplicantType(appNo);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return result;
        }		        
		
		
        public string GetExtNumber(string appNo)
        {
            string result = string.Empty;
            try
            {
                // The new object replaces any instance left in extNumberPO by an earlier call, and
                // the field keeps it until Dispose.
                extNumberPO = new ExtensionNumberPO();
                result = extNumberPO.GetExtNumber(appNo);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return result;
        }

        public string GetOccupationCode(string appNo)
        {
            string result = string.Empty;
            try
            {
                OccupationCodePO occupationCodePO = new OccupationCodePO();
                result = occupationCodePO.OccupationCode(appNo);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return result;
        }
        public bool isContractActivated(string applicationNumber)
        {
            try
            {
                // Returns true when ActivatedContracts yields at least one row: 1 row gives true
                // and 0 rows give false. A thrown error also ends in false if the handler returns.
                if (new ProposalPO().ActivatedContracts(applicationNumber).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return false;
        }

        public MiniProposalResult ValidateMiniProposal(string applicationNumber)
        {
            int editStatus = 0;
            try
            {
                editStatus = ((ProposalControlPanelPO)PO).GetMiniProposalEditStatus(applicationNumber);
                // The codes map as follows: 1 to Editable, 2 to NotEditable, 3 to
                // NotEditableDisplayApprover, 4 to NotEditableMistakeType, and both 5 and 6 to
                // EDIVInvalidRec. Any other value, such as 0 or 7, falls through the switch to
                // Error, as does an exception once the handler returns.
                switch (editStatus)
                {
                    case 1:
                        return MiniProposalResult.Editable ;
                    case 2:
                        return MiniProposalResult.NotEditable ;
                    case 3:
                        return MiniProposalResult.NotEditableDisplayApprover ;
                    case 4:
                        return MiniProposalResult.NotEditableMistakeType ;
                    case 5:
                        return MiniProposalResult.EDIVInvalidRec;
                    case 6:
                        return MiniProposalResult.EDIVInvalidRec;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return MiniProposalResult.Error; 
        }

        // Finalize Method
        ~ApplicationRegisterBO()
        {
            // The finalizer passes false, so Dispose(bool) leaves the persistence objects alone.
            this.Dispose(false);
        }

        #region IDisposable Members
        /// <summary>
        /// Method to implement IDisposable
        /// </summary>
        public void Dispose()
        {
            //Call the overloaded method
            Dispose(true);
            // Suppressing finalization after the managed release stops the finalizer from running
            // Dispose(false) later.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Method to release resources.
        /// </summary>
        /// <param name="disposing">determines from where dispose was called</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only PO and extNumberPO are released here. The per-call fields are disposed and
                // nulled in the finally blocks of the methods that create them.
                if (this.PO != null)
                {
                    ((ProposalControlPanelPO)this.PO).Dispose();
                    this.PO = null;
                }

                if (this.extNumberPO != null) 
                {
                    this.extNumberPO.Dispose();
                    // Nulling both fields makes a second Dispose call do nothing.
                    this.extNumberPO = null;
                }
            }
        }
        #endregion
    }		
		
}
