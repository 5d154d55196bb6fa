/*
 * Writes the rows of an uploaded Excel document through a BHFRecordInqureyPO, which the
 * constructor stores in the inherited PO member. Insert hands that object the document's
 * DataSource, and Dispose releases it.
 */
using System;
using Cap.Infrastructure.Entities;
using Cap.Persistence.Components.DocumentUploading;
using Cap.Exceptions;
using Cap.Infrastructure.Entities.DocumentUploading;

namespace Cap.Business.Components.DocumentUploading
{
    public class BHFRecordInqureyBO : BusinessObject, IDisposable
    {

        public BHFRecordInqureyBO()
        {
            PO = new BHFRecordInqureyPO();
        }

        /// <summary>
        /// Sends the DataSource and two null arguments to the PO; any exception is given to
        /// ExceptionHandler under "BusinessPolicy".
        /// </summary>
        public void Insert(ExcelDoc excelDocEntityObj)
        {
            try
            {
                ((BHFRecordInqureyPO)PO).Insert(excelDocEntityObj.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        ~BHFRecordInqureyBO()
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
            // The finalizer passes false, so only Dispose() frees PO; afterwards PO is null and
            // further Dispose calls skip this block.
            if (disposing && PO != null)
            {
                ((DocumentUploadingPO)PO).Dispose();
                PO = null;
            }
        }
    }
}
