/*
 * Writes the rows of an uploaded Excel document through a BHFLoanRecordPO, which the constructor
 * stores in the inherited PO member. Insert hands that object the document's DataSource, and
 * Dispose releases it.
 */
using System;
using Cap.Infrastructure.Entities;
using Cap.Persistence.Components.DocumentUploading;
using Cap.Exceptions;
using Cap.Infrastructure.Entities.DocumentUploading;

namespace Cap.Business.Components.DocumentUploading
{
    public class BHFLoanRecordBO : BusinessObject, IDisposable
    {

        public BHFLoanRecordBO()
        {
            PO = new BHFLoanRecordPO();
        }

        /// <summary>
        /// Hands the PO the DataSource plus two null arguments; exceptions go to ExceptionHandler
        /// under the "BusinessPolicy" policy.
        /// </summary>
        public void Insert(ExcelDoc excelDocEntityObj)
        {
            try
            {
                ((BHFLoanRecordPO)PO).Insert(excelDocEntityObj.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        ~BHFLoanRecordBO()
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

        protected virtual void Dispose(bool disposing)
        {
            // Release happens only on the explicit Dispose path, not from the finalizer; nulling
            // PO keeps repeated Dispose calls harmless.
            if (disposing && PO != null)
            {
                ((DocumentUploadingPO)PO).Dispose();
                PO = null;
            }
        }
    }
}
