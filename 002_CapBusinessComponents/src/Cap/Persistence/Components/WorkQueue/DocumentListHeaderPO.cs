using System;
using System.Data;

namespace Cap.Persistence.Components.WorkQueue
{
    /// <summary>
    /// The required-document checklist of an application (DOCUMENT_LIST_HEADER), the documents
    /// (DOCUMENT_LIST; no MODEL_CDE means every model) and their categories.
    /// </summary>
    public class DocumentListHeaderPO : PersistenceObject
    {
        /// <summary>
        /// The application's checklist rows; with checkModel only those of documents for the model.
        /// </summary>
        public void ReadDocumentListHeader(string applicationNumber, string modelCode, bool checkModel, DataSet ds)
        {
            Fill(ds, "DOCUMENT_LIST_HEADER", "select h.* from document_list_header h join document_list d on d.document_cde = h.document_cde where h.application_number = @p0 and (not @p2 or coalesce(d.model_cde, @p1) = @p1) order by h.document_cde",
                applicationNumber, modelCode, checkModel);
        }

        public void ReadAllDocuments(string modelCode, DataSet ds)
        {
            Fill(ds, "DOCUMENT_LIST", "select * from document_list where coalesce(model_cde, @p0) = @p0 order by document_cde", modelCode);
        }

        public void ReadAllCategoryDocuments(DataSet ds)
        {
            Fill(ds, "DOCUMENT_CATEGORY", "select * from document_category order by category_cde");
        }

        public void ReadApplicantTypeInfo(string applicationNumber, DataSet ds)
        {
            new Proposal.ProposalApplicantTypePO().Read(applicationNumber, ds);
        }

        /// <summary>
        /// "T" when the application has checklist rows and all are received ("R"), else "F".
        /// </summary>
        public string GetDocumentStatus(string applicationNumber)
        {
            return Convert.ToString(Scalar("select case when bool_and(document_status = 'R') then 'T' else 'F' end from document_list_header where application_number = @p0", applicationNumber));
        }

        public override void Update(DataSet ds)
        {
            Save(ds, "DOCUMENT_LIST_HEADER", DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
        }

        public override void Delete(DataSet ds)
        {
            Save(ds, "DOCUMENT_LIST_HEADER", DataViewRowState.Deleted);
        }
    }
}
