/*
 * Serves phone verification work-queue data in two styles. The typed-dataset methods use the
 * PhoneVerificationPO held in the inherited PO field: reads fill a new PhoneVerification or
 * DTSHeader entity, and Insert and Update pass the caller's DataSource. ReadPhoneVerificationGEN
 * and Save instead create a WorkQueueEntityPO on each call and work with WorkQueueEntity objects
 * and a GenericCollection. ReadClosestFI reads field investigator lookup rows through a
 * DDLFieldInvestigatorPO that is disposed after use. Each of these sends exceptions to
 * ExceptionHandler with the "BusinessPolicy" policy.
 */
using System;
using System.Collections;
using Cap.Infrastructure.Entities.WorkQueue;
using Cap.Persistence.Components.WorkQueue;
using Cap.Exceptions;
using SolvaBex.Core.Entities;
using SolvaBex.Core.Entities.Collection;
using CAP.Business.Contracts.WorkQueue;
using ELBEREN.Persistence.DAL.WorkQueue;
using SolvaBex.Core.PropertyProvider;

using Cap.Infrastructure.Entities;
using Cap.Infrastructure.Entities.TypedDataSets;
using Cap.Persistence.Components.Lookup;


namespace Cap.Business.Components.WorkQueue
{
    public class PhoneVerificationBO : BusinessObject, IDisposable
    {
        #region Constructor

        public PhoneVerificationBO()
        {
            PO = new PhoneVerificationPO();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Reads all phone verification rows for an application into a new entity.
        /// </summary>
        public Cap.Infrastructure.Entities.WorkQueue.PhoneVerification ReadPhoneVerification(string application_number)
        {
            Cap.Infrastructure.Entities.WorkQueue.PhoneVerification objPhoneVerification = new Cap.Infrastructure.Entities.WorkQueue.PhoneVerification();
            try
            {
                ((PhoneVerificationPO)PO).Read(application_number, objPhoneVerification.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objPhoneVerification;
        }
        public WorkQueueEntity ReadPhoneVerificationGEN(string application_number)
        {
            // Starting from an empty collection keeps coll non-null for the return line, even when
            // Read throws and HandleException returns.
            GenericCollection<WorkQueueEntity> coll = new GenericCollection<WorkQueueEntity>();
            WorkQueueEntityPO workQueuePO = new WorkQueueEntityPO(null);

            try
            {
                // The key names form the filter for WorkQueueEntityPO.Read. The application number
                // is paired with an identification code and number both fixed at "1".
                Hashtable hashTable = new Hashtable();

                hashTable.Add("APPLICATION_NUMBER", application_number);
                hashTable.Add("IDENTIFICATION_CODE", "1");
                hashTable.Add("IDENTIFICATION_NUMBER", "1");
                // When several entities match, only the first is handed back.
                coll = workQueuePO.Read(hashTable);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

                // With no matching record the caller gets a new, empty entity.
                return coll.HasRows ? coll[0] : new WorkQueueEntity();
        }
        private void UpdateWorkQueue(string Application_Number)
        {
        }
        /// <summary>
        /// Inserts the caller's WorkQueueEntity through a new WorkQueueEntityPO and returns "T" on
        /// every path that returns.
        /// </summary>
        public string Save(WorkQueueEntity phFax)
        {
            WorkQueueEntityPO phoneFaxPO = new WorkQueueEntityPO(null);

            try
            {
                phoneFaxPO.Insert(phFax);
                if (phFax.PhoneFaxVerification.Count > 0)
                {

                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

                return "T";
        }
        /// <summary>
        /// Narrows the read to one identification code within the application.
        /// </summary>
        public Cap.Infrastructure.Entities.WorkQueue.PhoneVerification Read(string application_number, string identification_code)
        {
            Cap.Infrastructure.Entities.WorkQueue.PhoneVerification objPhoneVerification = new Cap.Infrastructure.Entities.WorkQueue.PhoneVerification();
            try
            {
                ((PhoneVerificationPO)PO).Read(application_number, identification_code, objPhoneVerification.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objPhoneVerification;
        }

        /// <summary>
        /// Fills a DTSHeader entity for the application through the same PhoneVerificationPO.
        /// </summary>
        public DTSHeader ReadDTSHEader(string application_number)
        {
            DTSHeader objDTSHeader = new DTSHeader();
            try
            {
                ((PhoneVerificationPO)PO).ReadDTSHeader(application_number, objDTSHeader.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objDTSHeader;
        }
        /// <summary>
        /// Passes the caller's DataSource to the PO, so the rows it holds are what gets written.
        /// </summary>
        public void Insert(Cap.Infrastructure.Entities.WorkQueue.PhoneVerification objPhoneFax)
        {
            try
            {
                ((PhoneVerificationPO)PO).Insert(objPhoneFax.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Updates from the caller's DataSource through the shared PO.
        /// </summary>
        public void Update(Cap.Infrastructure.Entities.WorkQueue.PhoneVerification objPhoneFax)
        {
            try
            {
                ((PhoneVerificationPO)PO).Update(objPhoneFax.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }
        /// <summary>
        /// Returns only the Field_Investigator table of a new lookup entity. If the read fails and
        /// HandleException returns, that table comes back without rows from this read.
        /// </summary>
        public DropDownLists.Field_InvestigatorDataTable ReadClosestFI(string application_number)
        {
            Cap.Infrastructure.Entities.Proposal.ProposalDDLEntity objProposalDDLEntity = new Cap.Infrastructure.Entities.Proposal.ProposalDDLEntity();
            try
            {
                // The using block disposes the lookup PO even when Read_Closest_FI throws.
                using (DDLFieldInvestigatorPO objPO = new DDLFieldInvestigatorPO())
                {
                    objPO.Read_Closest_FI(application_number, objProposalDDLEntity.DataSource);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objProposalDDLEntity.Field_Investigator;
        }

        
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Destructor
        /// </summary>
        ~PhoneVerificationBO()
        {
            // When called from the finalizer, nothing is released, because Dispose(false) skips
            // the managed PO.
            Dispose(false);
        }

        /// <summary>
        /// Dispose Member
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose help method
        /// </summary>
        /// <param name="disposing">true: free managed & unmanaged resource</param>
        protected virtual void Dispose(bool disposing)
        {
            // Nulling PO after release makes a second Dispose call do nothing.
            if (disposing == true)
            {
                if (PO != null)
                {
                    ((PhoneVerificationPO)PO).Dispose();
                    PO = null;
                }
            }
        }
        #endregion
    }
}
