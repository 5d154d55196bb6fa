/*
 * Saves an uploaded document record through a persistence object created in the constructor.
 * Insert passes the entity's DataSource to XML_UploadPO.Insert and sends any exception to
 * ExceptionHandler under "BusinessPolicy". Dispose releases the persistence object once and clears
 * it.
 */
using Cap.Business.Components;
using Cap.Exceptions;
using Cap.Infrastructure.Entities.DocumentUploading;
using Cap.Persistence.Components.DocumentUploading;
using Cap.Persistence.Components;


namespace Cap.Business.Components.DocumentUploading
{
    public class XML_UploadBO : BusinessObject, System.IDisposable
    {
        public XML_UploadBO ()
        {
            PO = new XML_UploadPO ();
        }

        public void Insert (Cap.Infrastructure.Entities.DocumentUploading.DocumentUploading xmlDocEntityObj)
        {
            try
            {
                ((XML_UploadPO) PO).Insert (xmlDocEntityObj.DataSource);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }
        }

        ~XML_UploadBO ()
        {
            Dispose (false);
        }

        public void Dispose ()
        {
            Dispose (true);
            System.GC.SuppressFinalize (this);
        }

        protected virtual void Dispose (bool disposing)
        {
            // On the finalizer path disposing is false, so PO is left alone. Otherwise PO is
            // released and set to null, so repeated calls do nothing.
            if (disposing && PO != null)
            {
                ((DocumentUploadingPO) PO).Dispose ();
                PO = null;
            }
        }
    }
}
