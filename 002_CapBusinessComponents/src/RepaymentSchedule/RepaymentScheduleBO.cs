/*
 * Passes repayment schedule reads and writes for a proposal through RepaymentSchedulePO, using the
 * dataset-backed ProposalEntity to carry data in both directions. Each method hands the entity's
 * DataSource, or for Delete a raw DataSet, to the persistence object and routes any failure to
 * ExceptionHandler under the "BusinessPolicy" policy.
 */
using System;
using System.Data;
using Cap.Persistence.Components.Proposal;
using Cap.Exceptions;
using Cap.Utility;
using Cap.Infrastructure.Entities.Proposal;

using Cap.Business.Contracts.ExternalServices;

using Cap.Persistence.Components.PersistenceTM;

using Cap.Persistence.Components.RepaymentSchedule;

namespace Cap.Business.Components.RepaymentSchedule
{
    public class RepaymentScheduleBO : BusinessObject, IDisposable
    {
    
        public RepaymentScheduleBO()
        {
            this.PO = new RepaymentSchedulePO();
        }



        /// <summary>
        /// Calls the Read method of data component.
        /// </summary>
        /// <param name="ApplicationNumber">applicationNumber</param>
        public ProposalEntity Read(string ApplicationNumber)
        {
            // The entity is created before the try, so it is returned even after a handled read
            // failure, and the caller gets an entity rather than null.
            ProposalEntity objProposal = new ProposalEntity();
            try
            {
                this.PO.Read(ApplicationNumber, objProposal.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
            return objProposal;
        }



      

        public void Insert(ProposalEntity objProposal)
        {
            try
            {
                this.PO.Insert(objProposal.DataSource);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }

        }

        /// <summary>
        /// Calls the Write method of data component.
        /// </summary>
        /// <param name="objProposal">ProposalEntity</param>
        public void Update(ProposalEntity objProposal)
        {
            try
            {
                PO.Update(objProposal.DataSource);
            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
        }

        /// <summary>
        /// Unlike Insert and Update, this takes the DataSet directly from the caller rather than
        /// from an entity.
        /// </summary>
        public void Delete(DataSet ds)
        {
            try
            {
                this.PO.Delete(ds);

            }
            catch (Exception ex)
            {

                ExceptionHandler.HandleException(ex, "BusinessPolicy");

            }
        }
        #region IDisposable Members
        ~RepaymentScheduleBO()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// When called with false from the finalizer it does nothing. When called with true it
        /// disposes PO once and nulls it, so repeated Dispose calls do nothing further.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (PO != null)
                {
                    this.PO.Dispose();
                    this.PO = null;
                }
            }
        }
    #endregion
    }
}
