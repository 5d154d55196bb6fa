/*
 * Fans one uploaded Excel document out to six BHF business objects, calling Insert on each in a
 * fixed order with the same ExcelDoc. It holds no persistence object of its own, so its Dispose
 * path has nothing to release.
 */
using System;
using Cap.Infrastructure.Entities;
using Cap.Persistence.Components.DocumentUploading;
using Cap.Exceptions;
using Cap.Infrastructure.Entities.DocumentUploading;

namespace Cap.Business.Components.DocumentUploading
{
    public class ExcelDocBO : BusinessObject, IDisposable
    {

        public ExcelDocBO()
        {
        }

        public void Insert(ExcelDoc excelDocEntityObj)
        {
            try
            {
                // Each helper catches its own insert failures and hands them to ExceptionHandler.
                // So, when the handler returns, a failure in one target does not stop the later
                // inserts; this catch sees only what escapes a helper or its constructor.
                BHFCenterLoanBO bhfCenterLoanBO = new BHFCenterLoanBO();
                BHFCompanyAccBO bhfCompanyAccBO = new BHFCompanyAccBO();
                BHFCustomerInfoBO bhfCustomerInfoBO = new BHFCustomerInfoBO();
                BHFLoanRecordBO bhfLoanRecordBO = new BHFLoanRecordBO();
                BHFRecordInqureyBO bhfRecordInqureyBO = new BHFRecordInqureyBO();
                BHFTranscationInfoBO bhfTranscationInfoBO = new BHFTranscationInfoBO();


                bhfCenterLoanBO.Insert(excelDocEntityObj);
                bhfCompanyAccBO.Insert(excelDocEntityObj);
                bhfCustomerInfoBO.Insert(excelDocEntityObj);
                bhfLoanRecordBO.Insert(excelDocEntityObj);
                bhfRecordInqureyBO.Insert(excelDocEntityObj);
                bhfTranscationInfoBO.Insert(excelDocEntityObj);


            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        ~ExcelDocBO()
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
        /// Left empty because the constructor never assigns PO, so there is nothing to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
