/*
 * Business-layer wrapper around DocumentUploadingPO for reading, inserting and deleting
 * uploaded-document records keyed by proposal number, application number or reference number. Most
 * methods delegate to the PO made in the constructor and pass along the entity's DataSource. Each
 * method sends any exception to ExceptionHandler under "BusinessPolicy". Two methods differ: the
 * flagged Insert builds its own PO, and GetDocumentUploading queries through a
 * DocumentUploadingEntityPO. If the handler returns, callers get a default result: an empty
 * entity, zero or false.
 */
using System;
using Cap.Infrastructure.Entities;
using Cap.Persistence.Components.DocumentUploading;
using Cap.Exceptions;
using NFS.Persistence.DAL.DocumentUploading;
using System.Collections;
using Cap.Infrastructure.Entities.DocumentUploading;
using DUT = Cap.Infrastructure.Entities.DocumentUploading;
using CAP.Business.Contracts;

namespace Cap.Business.Components.DocumentUploading
{
    public class DocumentUploadingBO : BusinessObject, IDisposable
    {
        public DocumentUploadingBO()
        {
            PO = new DocumentUploadingPO();
        }

        /// <summary>
        /// The PO fills the new entity's DataSource in place; after a handled failure the caller
        /// still receives this entity, empty.
        /// </summary>
        public DUT.DocumentUploading Read(string proposalNumber)
        {
            DUT.DocumentUploading documentUploading = new DUT.DocumentUploading();

            try
            {
                ((DocumentUploadingPO)PO).Read(proposalNumber, documentUploading.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return documentUploading;
        }

        /// <summary>
        /// Works like the single-key Read but also narrows the result to one document number.
        /// </summary>
        public DUT.DocumentUploading Read(string proposalNumber, decimal Doc_number)
        {
            DUT.DocumentUploading documentUploading = new DUT.DocumentUploading();

            try
            {
                ((DocumentUploadingPO)PO).Read(proposalNumber, Doc_number, documentUploading.DataSource, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return documentUploading;
        }

        /// <summary>
        /// Returns whatever MyInsert reports; 0 comes back both after a handled failure and when
        /// MyInsert itself yields 0, so the two cases look the same.
        /// </summary>
        public int Insert(DUT.DocumentUploading documentUploading)
        {
            int response = 0;
            try
            {
               
                response = ((DocumentUploadingPO)PO).MyInsert(documentUploading.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return response;
        }

        public void Insert(DUT.DocumentUploading documentUploading, bool SpecialDocFlag)
        {
            try
            {
                // A fresh PO built with the flag is used instead of the shared PO, so the flag
                // affects only this insert.
                DocumentUploadingPO DUPO = new DocumentUploadingPO(SpecialDocFlag);
                DUPO.Insert(documentUploading.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        public void Delete(DUT.DocumentUploading documentUploading)
        {
            try
            {
                ((DocumentUploadingPO)PO).Delete(documentUploading.DataSource, null, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        public CAP.Business.Contracts.DocumentUploading.DocumentUploadingEntity GetDocumentUploading(string applicationNumber)
        {
            CAP.Business.Contracts.DocumentUploading.DocumentUploadingEntity documentUploading = new CAP.Business.Contracts.DocumentUploading.DocumentUploadingEntity();
            try
            {
                // The entity read goes through a separate DocumentUploadingEntityPO, not the
                // shared PO.
                DocumentUploadingEntityPO entityPO = new DocumentUploadingEntityPO(null);
                Hashtable Filters = new Hashtable();
                // Only the APPLICATION_NUMBER filter is applied. If several rows match, only the
                // first is kept; with none, the freshly constructed entity is returned.
                Filters.Add("APPLICATION_NUMBER", applicationNumber);
                SolvaBex.Core.Entities.Collection.GenericCollection<CAP.Business.Contracts.DocumentUploading.DocumentUploadingEntity> documentUploadings = entityPO.Read(Filters);
                if (documentUploadings.HasRows)
                {
                    documentUploading = documentUploadings[0];
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }

            return documentUploading;

        }
        public bool isDocumentalreadyInDB(string refNumber)
        {
            try
            {

                return ((DocumentUploadingPO)PO).isDocumentalreadyInDB(refNumber, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            // Reached only after a handled exception, so a failed lookup reads the same as "not in
            // the database".
            return false;
        }

        public void DeleteExcelDocFromDB(string refNumber)
        {
            try
            {
                ((DocumentUploadingPO)PO).DeleteExcelDocFromDB(refNumber, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        public void UpdateCMSDocumentInd(string applicationNumber, string documentInd)
        {
            try
            {
                ((DocumentUploadingPO)PO).UpdateCMSDocumentInd(applicationNumber, documentInd);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        public void DeleteIfExist(string appNo, string fileName)
        {
            try
            {
                ((DocumentUploadingPO)PO).DeleteIfExist(appNo, fileName, null);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
        }

        ~DocumentUploadingBO()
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
        /// Only PO from the constructor is released, and only on the explicit Dispose path; the
        /// finalizer path releases nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && PO != null)
            {
                ((DocumentUploadingPO)PO).Dispose();
                PO = null;
            }
        }

    }
}
