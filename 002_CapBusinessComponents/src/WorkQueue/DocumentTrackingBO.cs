/*
 * Reads and writes document-tracking lists for an application, mostly through a
 * DocumentListHeaderPO held in the inherited PO field from construction until Dispose. Read
 * methods fill a new entity's DataSource, return it, and send exceptions to ExceptionHandler. The
 * DataSet overload of ReadDocumentList and ReadDocumentStatus instead build their own PO objects.
 * UpdateDocumentList, DeleteDocumentList and ReadDocumentStatus have no handler, so persistence
 * exceptions reach the caller. A separate lookup method returns a DataView over linear values read
 * through DDLLinearValuesPO.
 */
using System;
using Cap.Exceptions;
using Cap.Infrastructure.Entities.WorkQueue;
using Cap.Persistence.Components.WorkQueue;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Infrastructure.Entities.TypedDataSets;
using Cap.Persistence.Components.Lookup;
using System.Data;

namespace Cap.Business.Components.WorkQueue
{
    public class DocumentTrackingBO : BusinessObject,IDisposable
    {
        #region Constructor

        public DocumentTrackingBO()
        {
            PO = new DocumentListHeaderPO();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Fills the header list for one application. ModelCode and checkmodel go unchanged to the
        /// PO, which decides how the model is matched.
        /// </summary>
        public DocumentTracking ReadDocumentList(string applicationNumber, string ModelCode, bool checkmodel)
        {
            DocumentTracking objDocumentList = new DocumentTracking();
            try
            {
                ((DocumentListHeaderPO)PO).ReadDocumentListHeader(applicationNumber, ModelCode, checkmodel, objDocumentList.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objDocumentList;
        }

        /// <summary>
        /// Fills the caller's DataSet through a new DocumentListPO rather than the shared PO. The
        /// return value is true on every path that returns.
        /// </summary>
        public bool ReadDocumentList(String applicationNumber, string ModelCode, DataSet dsData)
        {
            try
            {
                DocumentListPO objPO = new DocumentListPO();
                objPO.ReadDocumentList(applicationNumber, ModelCode, dsData);
               
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return true;
        }

        /// <summary>
        /// Reads every document for a model code, with no application involved.
        /// </summary>
        public DocumentTracking ReadAllDocuments(string ModelCode)
        {
            DocumentTracking objDocumentList = new DocumentTracking();
            try
            {
                ((DocumentListHeaderPO)PO).ReadAllDocuments( ModelCode, objDocumentList.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objDocumentList;
        }

        /// <summary>
        /// Takes no filter and reads the full category document list.
        /// </summary>
        public DocumentTracking ReadAllCategoryDocuments()
        {
            DocumentTracking objDocumentList = new DocumentTracking();
            try
            {
                ((DocumentListHeaderPO)PO).ReadAllCategoryDocuments(objDocumentList.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return objDocumentList;
        }

        /// <summary>
        /// Reads applicant type details through the header PO, not through ProposalApplicantTypePO.
        /// </summary>
        public ApplicantEntity ReadApplicantTypeInfo(string applicationNumber)        
        {
            ApplicantEntity applicant = new ApplicantEntity();
            try
            {
                ((DocumentListHeaderPO)PO).ReadApplicantTypeInfo(applicationNumber, applicant.DataSource);
            }
            catch (Exception ex)
            {
                ExceptionHandler.HandleException(ex, "BusinessPolicy");
            }
            return applicant;


        }

        public DataView GetLinearValuesLookUpDataView()
        {
            // The using block disposes the lookup PO on return. The returned view stays usable
            // because it is built over the entity's table, not over the PO.
            using (DDLLinearValuesPO linearPO = new DDLLinearValuesPO())
            {
                ProposalDDLEntity ddlEntity = new ProposalDDLEntity();
                linearPO.ReadAll(ddlEntity.DataSource);
                DataView linearDataView = new DataView(ddlEntity.LINEARValuesLookup);
                // An empty RowFilter and Sort leave every row in the view, in table order.
                linearDataView.RowFilter = "" ;
                linearDataView.RowFilter = "" ;
                linearDataView.Sort = "";
                // OriginalRows shows the original version of unchanged and deleted rows and leaves
                // out rows added since the last AcceptChanges.
                linearDataView.RowStateFilter = DataViewRowState.OriginalRows;
                return linearDataView;

            }

        }
        public string ReadDocumentStatus(string applicationNumber)
        {
            // Uses its own header PO rather than the shared one and returns the PO's status string
            // directly.
            DocumentListHeaderPO objPO = new DocumentListHeaderPO();
            return objPO.GetDocumentStatus(applicationNumber);
        }
        /// <summary>
        /// Writes the caller's DataSource through the shared PO. Exceptions are not caught here.
        /// </summary>
        public void UpdateDocumentList(DocumentTracking documentTracking)
        {
            ((DocumentListHeaderPO)PO).Update(documentTracking.DataSource);
        }
        /// <summary>
        /// Deletes through the shared PO using the rows in the caller's DataSource. Exceptions
        /// propagate.
        /// </summary>
        public void DeleteDocumentList(DocumentTracking documentTracking)
        {
            ((DocumentListHeaderPO)PO).Delete(documentTracking.DataSource);
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Destructor
        /// </summary>
        ~DocumentTrackingBO()
        {
            // When called from the finalizer, nothing is released, because the managed PO is freed
            // only when disposing is true.
            Dispose(false);
        }

        /// <summary>
        /// Dispose Member
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Once disposed explicitly, the object needs no finalizer run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose help method
        /// </summary>
        /// <param name="disposing">true: free managed & unmanaged resource</param>
        protected virtual void Dispose(bool disposing)
        {
            // Nulling PO after disposing it makes a repeated Dispose call skip the release.
            if (disposing == true)
            {
                if (PO != null)
                {
                    ((DocumentListHeaderPO)PO).Dispose();
                    PO = null;
                }
            }
        }
        #endregion
    }
}
