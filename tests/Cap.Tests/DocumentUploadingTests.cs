/*
 * Checks document storage against the shared database. The constructor recreates application DOC-1
 * and clears its uploaded documents and XML. One test imports a spreadsheet entity into six
 * ref_number-keyed tables, then finds it and deletes it by reference. Another stores, reads and
 * deletes application documents and sets the CMS document flag. The last writes an XML upload.
 * Each business object is disposed after use.
 */
using System.Data;
using Cap.Business.Components.DocumentUploading;
using Cap.Infrastructure.Entities.DocumentUploading;
using Npgsql;
using Xunit;
using DUT = Cap.Infrastructure.Entities.DocumentUploading;

namespace Cap.Tests
{
    [Collection("Database")]
    public class DocumentUploadingTests
    {
        public DocumentUploadingTests()
        {
            // The application row must exist for UpdateCMSDocumentInd to have something to update.
            DatabaseFixture.Execute(@"
                delete from application where application_number = 'DOC-1';
                insert into application (application_number) values ('DOC-1');
                delete from document_uploading where application_number = 'DOC-1';
                delete from xml_upload where application_number = 'DOC-1';");
        }

        [Fact]
        public void SpreadsheetImportWritesEverySectionAndCanBeFoundAndDeletedByReference()
        {
            // Each table in the new entity gets one row keyed by reference DOC-R1 and number 1.
            // The later count of 6 over the six bhf tables expects one row in each.
            ExcelDoc doc = new ExcelDoc();
            foreach (DataTable section in doc.DataSource.Tables)
            {
                section.Rows.Add("DOC-R1", 1);
            }
            doc.DataSource.Tables["BHF_CUSTOMER_INFO"].Rows[0]["CUSTOMER_NME"] = "Wang Fang";

            using (DocumentUploadingBO documents = new DocumentUploadingBO())
            using (ExcelDocBO excel = new ExcelDocBO())
            {
                // Removes anything a failed earlier run left under DOC-R1 before the insert.
                documents.DeleteExcelDocFromDB("DOC-R1");
                excel.Insert(doc);
                Assert.True(documents.isDocumentalreadyInDB("DOC-R1"));
                Assert.Equal("Wang Fang", DatabaseFixture.Scalar("select customer_nme from bhf_customer_info where ref_number = 'DOC-R1'"));
                Assert.Equal(6L, DatabaseFixture.Scalar(@"select (select count(*) from bhf_center_loan where ref_number = 'DOC-R1') + (select count(*) from bhf_company_acc where ref_number = 'DOC-R1')
                    + (select count(*) from bhf_customer_info where ref_number = 'DOC-R1') + (select count(*) from bhf_loan_record where ref_number = 'DOC-R1')
                    + (select count(*) from bhf_record_inquiry where ref_number = 'DOC-R1') + (select count(*) from bhf_transaction_info where ref_number = 'DOC-R1')"));

                // Inserting the same reference and number again is rejected by the database. The
                // PostgresException propagates out of Insert instead of being swallowed.
                ExcelDoc again = new ExcelDoc();
                again.DataSource.Tables["BHF_CENTER_LOAN"].Rows.Add("DOC-R1", 1);
                Assert.Throws<PostgresException>(() => excel.Insert(again));

                // One delete by reference clears every section, including bhf_transaction_info.
                documents.DeleteExcelDocFromDB("DOC-R1");
                Assert.False(documents.isDocumentalreadyInDB("DOC-R1"));
                Assert.Equal(0L, DatabaseFixture.Scalar("select count(*) from bhf_transaction_info where ref_number = 'DOC-R1'"));
            }
        }

        [Fact]
        public void ApplicationDocumentsAreStoredReadAndDeleted()
        {
            using (DocumentUploadingBO documents = new DocumentUploadingBO())
            {
                // Seeds a one-byte file directly as the application's first document. The doubled
                // backslash reaches SQL as a bytea hex literal.
                DatabaseFixture.Execute("insert into document_uploading (application_number, file_name, document_file) values ('DOC-1', 'old-contract.pdf', '\\x09')");
                DUT.DocumentUploading doc = documents.Read("DOC-1");
                // A null document_number leaves numbering to Insert, which returns the new number.
                // The second Insert, called with true, stores the row as special ('Y'), and the
                // first stores 'N'. Three rows in total show that the id-card row still in the
                // entity is not written again.
                doc.DataSource.Tables["DOCUMENT_UPLOADING"].Rows.Add(null, "DOC-1", "id-card.pdf", new byte[] { 1, 2, 3 });
                int number = documents.Insert(doc);
                doc.DataSource.Tables["DOCUMENT_UPLOADING"].Rows.Add(null, "DOC-1", "licence.pdf", new byte[] { 4 });
                documents.Insert(doc, true);

                DataTable all = documents.Read("DOC-1").DataSource.Tables["DOCUMENT_UPLOADING"];
                Assert.Equal(3, all.Rows.Count);
                Assert.Equal(new object[] { number, "id-card.pdf", "N" }, new[] { all.Rows[1]["document_number"], all.Rows[1]["file_name"], all.Rows[1]["special_document_ind"] });
                Assert.Equal(new object[] { "licence.pdf", "Y" }, new[] { all.Rows[2]["file_name"], all.Rows[2]["special_document_ind"] });
                // GetDocumentUploading returns the first stored document. For an unknown
                // application it returns an object with a null APPLICATION_NUMBER.
                Assert.Equal(all.Rows[0]["file_name"], documents.GetDocumentUploading("DOC-1").FILE_NAME);
                Assert.Null(documents.GetDocumentUploading("DOC-NONE").APPLICATION_NUMBER);

                // Reading by number returns the stored bytes unchanged.
                DUT.DocumentUploading one = documents.Read("DOC-1", number);
                Assert.Equal(new object[] { "id-card.pdf", new byte[] { 1, 2, 3 } }, new[] { one.DataSource.Tables["DOCUMENT_UPLOADING"].Rows[0]["file_name"], one.DataSource.Tables["DOCUMENT_UPLOADING"].Rows[0]["document_file"] });
                documents.Delete(one);
                // Deletes by file name. A name that is not present, such as missing.pdf, is simply
                // skipped without an error.
                documents.DeleteIfExist("DOC-1", "old-contract.pdf");
                documents.DeleteIfExist("DOC-1", "licence.pdf");
                documents.DeleteIfExist("DOC-1", "missing.pdf");
                Assert.Equal(0, documents.Read("DOC-1").DataSource.Tables["DOCUMENT_UPLOADING"].Rows.Count);

                documents.UpdateCMSDocumentInd("DOC-1", "Y");
                Assert.Equal("Y", DatabaseFixture.Scalar("select cms_document_ind from application where application_number = 'DOC-1'"));
            }
        }

        [Fact]
        public void UploadedXmlDocumentIsStored()
        {
            // A fresh entity already carries an XML_UPLOAD table, so the row can be added without
            // reading first.
            DUT.DocumentUploading doc = new DUT.DocumentUploading();
            doc.DataSource.Tables["XML_UPLOAD"].Rows.Add("DOC-1", "report.xml", "<report/>");
            using (XML_UploadBO upload = new XML_UploadBO())
            {
                upload.Insert(doc);
            }
            Assert.Equal("<report/>", DatabaseFixture.Scalar("select xml_document from xml_upload where application_number = 'DOC-1'"));
        }
    }
}
