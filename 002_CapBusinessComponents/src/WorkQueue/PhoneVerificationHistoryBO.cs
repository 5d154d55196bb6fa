/*
 * Reads and writes phone verification history through a PhoneVerificationHistoryPO that the
 * constructor creates and holds in the inherited PO field. Reads fill a new
 * PhoneVerificationHistory entity, either for a whole application or narrowed by identification
 * code. Insert and Update pass the caller's DataSource to the PO. Exceptions go to
 * ExceptionHandler with the "BusinessPolicy" policy, and Dispose releases the PO.
 */
using System;
using Cap.Exceptions;
using Cap.Infrastructure.Entities.WorkQueue;
using Cap.Persistence.Components.WorkQueue;

namespace Cap.Business.Components.WorkQueue
{
    public class PhoneVerificationHistoryBO : BusinessObject
    {
        #region Constructor

        public PhoneVerificationHistoryBO()
        {
            PO = new PhoneVerificationHistoryPO();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Reads every history row for an application into a new entity. If the read fails and
        /// HandleException returns, the entity comes back without rows from this read.
        /// </summary>
        public PhoneVerificationHistory ReadPhoneVerificationHistory(string application_number)
        {
            PhoneVerificationHistory objPhoneVerificationHtr = new PhoneVerificationHistory();
            try
            {
                ((PhoneVerificationHistoryPO)PO).Read(application_number, objPhoneVerificationHtr.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objPhoneVerificationHtr;
        }

         /// <summary>
         /// Works like the one-argument read but also filters by identification code.
         /// </summary>
         public PhoneVerificationHistory ReadPhoneVerificationHistory(string application_number, string identification_code)
        {
            PhoneVerificationHistory objPhoneVerificationHtr = new PhoneVerificationHistory();
            try
            {
                ((PhoneVerificationHistoryPO)PO).Read(application_number, identification_code, objPhoneVerificationHtr.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objPhoneVerificationHtr;
        }
        /// <summary>
        /// Writes the rows held in the caller's DataSource through the shared PO.
        /// </summary>
        public void Insert(PhoneVerificationHistory objPhoneHtr)
        {
            try
            {
                ((PhoneVerificationHistoryPO)PO).Insert(objPhoneHtr.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        /// <summary>
        /// Updates from the caller's DataSource, with exceptions sent to the same handler.
        /// </summary>
        public void Update(PhoneVerificationHistory objPhoneHtr)
        {
            try
            {
                ((PhoneVerificationHistoryPO)PO).Update(objPhoneHtr.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Destructor
        /// </summary>
        ~PhoneVerificationHistoryBO()
        {
            // When called from the finalizer, nothing is released, because the PO is freed only
            // when disposing is true.
            Dispose(false);
        }

        /// <summary>
        /// Dispose Member
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is suppressed, since the PO is already
            // released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose help method
        /// </summary>
        /// <param name="disposing">true: free managed & unmanaged resource</param>
        protected virtual void Dispose(bool disposing)
        {
            // Setting PO to null after disposing it makes a repeated Dispose call skip the
            // release.
            if (disposing == true)
            {
                if (PO != null)
                {
                    ((PhoneVerificationHistoryPO)PO).Dispose();
                    PO = null;
                }
            }
        }
        #endregion
    }
}
