using System;
using System.Data;

namespace Cap.Persistence.Components.DocumentUploading
{
    /// <summary>
    /// An application's uploaded documents (DOCUMENT_UPLOADING), the stored credit-report
    /// spreadsheets (the six BHF_* tables, by report reference) and the application's CMS-document
    /// flag. The section and XML POs derive from it.
    /// </summary>
    public class DocumentUploadingPO : PersistenceObject
    {
        private const string Table = "DOCUMENT_UPLOADING";

        private readonly bool specialDocument;

        public DocumentUploadingPO()
        {
        }

        /// <summary>
        /// With the flag set, the documents this PO inserts are marked as special documents.
        /// </summary>
        public DocumentUploadingPO(bool specialDocFlag)
        {
            specialDocument = specialDocFlag;
        }

        public void Read(string applicationNumber, DataSet ds, IDbTransaction transaction)
        {
            Fill(ds, Table, "select * from document_uploading where application_number = @p0 order by document_number", applicationNumber);
        }

        public void Read(string applicationNumber, decimal documentNumber, DataSet ds, IDbTransaction transaction)
        {
            Fill(ds, Table, "select * from document_uploading where application_number = @p0 and document_number = @p1", applicationNumber, documentNumber);
        }

        /// <summary>
        /// Inserts the added DOCUMENT_UPLOADING rows, gives each its new DOCUMENT_NUMBER and returns
        /// the last one.
        /// </summary>
        public int MyInsert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            int documentNumber = 0;
            foreach (DataRow row in ds.Tables[Table].Select(null, null, DataViewRowState.Added))
            {
                documentNumber = Convert.ToInt32(Scalar("insert into document_uploading (application_number, file_name, document_file, special_document_ind) values (@p0, @p1, @p2, @p3) returning document_number",
                    row["APPLICATION_NUMBER"], row["FILE_NAME"], row["DOCUMENT_FILE"], specialDocument ? "Y" : "N"));
                row["DOCUMENT_NUMBER"] = documentNumber;
                row.AcceptChanges();
            }
            return documentNumber;
        }

        public virtual void Insert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            MyInsert(ds, connection, transaction);
        }

        /// <summary>
        /// Deletes the documents whose numbers the DOCUMENT_UPLOADING rows hold.
        /// </summary>
        public void Delete(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            foreach (DataRow row in ds.Tables[Table].Rows)
            {
                Execute("delete from document_uploading where document_number = @p0", row["DOCUMENT_NUMBER"]);
            }
        }

        public void DeleteIfExist(string applicationNumber, string fileName, IDbTransaction transaction)
        {
            Execute("delete from document_uploading where application_number = @p0 and file_name = @p1", applicationNumber, fileName);
        }

        /// <summary>
        /// Whether a spreadsheet with this report reference is stored (its customer section).
        /// </summary>
        public bool isDocumentalreadyInDB(string refNumber, IDbTransaction transaction)
        {
            return (bool)Scalar("select exists (select 1 from bhf_customer_info where ref_number = @p0)", refNumber);
        }

        public void DeleteExcelDocFromDB(string refNumber, IDbTransaction transaction)
        {
            Execute("delete from bhf_center_loan where ref_number = @p0; delete from bhf_company_acc where ref_number = @p0; delete from bhf_customer_info where ref_number = @p0; " +
                "delete from bhf_loan_record where ref_number = @p0; delete from bhf_record_inquiry where ref_number = @p0; delete from bhf_transaction_info where ref_number = @p0", refNumber);
        }

        public void UpdateCMSDocumentInd(string applicationNumber, string documentInd)
        {
            Execute("update application set cms_document_ind = @p1 where application_number = @p0", applicationNumber, documentInd);
        }
    }
}
