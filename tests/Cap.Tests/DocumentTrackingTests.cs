/*
 * Checks the document checklist and data-modification business objects against the shared
 * database. The constructor seeds a category and three catalogue documents: one with no model, one
 * for M1 and one for M2. It also seeds a checklist for DTR-1 holding one received ('R') row and
 * one pending ('P') row. The first test reads the checklist in several forms, then changes and
 * deletes rows and watches the overall status. The second test inserts and then edits a
 * modification record.
 */
using System.Data;
using System.Linq;
using Cap.Business.Components.WorkQueue;
using Cap.Infrastructure.Entities.WorkQueue;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class DocumentTrackingTests
    {
        public DocumentTrackingTests()
        {
            // DTR-ID has no model, while DTR-M1 and DTR-M2 are tied to M1 and M2.
            DatabaseFixture.Execute(@"
                delete from document_list_header where application_number like 'DTR-%';
                delete from document_list where document_cde like 'DTR-%';
                delete from document_category where category_cde = 'DTR-C';
                delete from applicant_type where application_number like 'DTR-%';
                delete from datamodification where application_number like 'DTR-%';
                insert into document_category values ('DTR-C', 'Identity');
                insert into document_list values ('DTR-ID', 'ID card', 'DTR-C', null), ('DTR-M1', 'M1 form', 'DTR-C', 'M1'), ('DTR-M2', 'M2 form', 'DTR-C', 'M2');
                insert into document_list_header values ('DTR-1', 'DTR-ID', 'R', '2024-01-02'), ('DTR-1', 'DTR-M2', 'P', null);
                insert into applicant_type (application_number, identification_code, applicant_type) values ('DTR-1', 1, 'I');");
        }

        /// <summary>
        /// Keeps only the 'DTR-' codes, so rows from base data or other tests in the shared tables
        /// cannot change the compared arrays.
        /// </summary>
        private static string[] Codes(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => (string)r["document_cde"]).Where(c => c.StartsWith("DTR-")).ToArray();
        }

        [Fact]
        public void ChecklistIsReadPerModelAndItsStatusFollowsUpdatesAndDeletes()
        {
            using (DocumentTrackingBO tracking = new DocumentTrackingBO())
            {
                // With the flag true and model M1, the saved DTR-M2 row is left out. With false,
                // both saved rows come back.
                Assert.Equal(new[] { "DTR-ID" }, Codes(tracking.ReadDocumentList("DTR-1", "M1", true).DataSource.Tables["DOCUMENT_LIST_HEADER"]));
                Assert.Equal(new[] { "DTR-ID", "DTR-M2" }, Codes(tracking.ReadDocumentList("DTR-1", "M1", false).DataSource.Tables["DOCUMENT_LIST_HEADER"]));
                DataSet forModel = new DataSet();
                // This overload returns success and fills the supplied DataSet's DOCUMENT_LIST
                // from the catalogue for M1, giving the model-less document plus DTR-M1. The saved
                // 'R' status is carried onto DTR-ID.
                Assert.True(tracking.ReadDocumentList("DTR-1", "M1", forModel));
                Assert.Equal(new[] { "DTR-ID", "DTR-M1" }, Codes(forModel.Tables["DOCUMENT_LIST"]));
                Assert.Equal("R", forModel.Tables["DOCUMENT_LIST"].Rows[0]["document_status"]);
                Assert.Equal(new[] { "DTR-ID", "DTR-M2" }, Codes(tracking.ReadAllDocuments("M2").DataSource.Tables["DOCUMENT_LIST"]));
                Assert.Single(tracking.ReadAllCategoryDocuments().DataSource.Tables["DOCUMENT_CATEGORY"].Select("category_cde = 'DTR-C'"));
                Assert.Equal(1, tracking.ReadApplicantTypeInfo("DTR-1").DataSource.Tables["APPLICANT_TYPE"].Rows.Count);
                // A checklist with a pending row reads "F", and so does an application with no
                // checklist.
                Assert.Equal("F", tracking.ReadDocumentStatus("DTR-1"));
                Assert.Equal("F", tracking.ReadDocumentStatus("DTR-none"));

                // Setting DTR-M2 to 'R', adding DTR-M1 as 'P' and then deleting that added row
                // leaves every row received, so the status turns "T". The added row fills the
                // first three columns: application, code and status.
                DocumentTracking checklist = tracking.ReadDocumentList("DTR-1", "", false);
                DataTable rows = checklist.DataSource.Tables["DOCUMENT_LIST_HEADER"];
                rows.Rows[1]["DOCUMENT_STATUS"] = "R";
                rows.Rows.Add("DTR-1", "DTR-M1", "P");
                tracking.UpdateDocumentList(checklist);
                rows.Rows[2].Delete();
                tracking.DeleteDocumentList(checklist);
                Assert.Equal("T", tracking.ReadDocumentStatus("DTR-1"));

                DataView linear = tracking.GetLinearValuesLookUpDataView();
                Assert.Equal("F", linear[0]["this_req_ind"]);
            }
        }

        [Fact]
        public void DataModificationRecordIsReadAndUpdatedInBothForms()
        {
            // Not wrapped in using; it is disposed explicitly at the end of the test.
            DataModificationBO modification = new DataModificationBO();
            DataModification entity = modification.ReadDataModification("DTR-1");
            // The first Update inserts the new row. The second Update changes the row read back
            // from the database, so both the insert path and the update path of Update are
            // exercised.
            entity.DataSource.Tables["DATAMODIFICATION"].Rows.Add("DTR-1", "Y", "Wrong name", "dtr.user");
            modification.Update(entity);
            Assert.Equal("Wrong name", modification.ReadData("DTR-1")[0].MODIFICATION_REASON);

            entity = modification.ReadDataModification("DTR-1");
            entity.DataSource.Tables["DATAMODIFICATION"].Rows[0]["MODIFICATION_REASON"] = "Wrong address";
            modification.Update(entity);
            CAP.Business.Contracts.WorkQueue.DataModification record = modification.ReadData("DTR-1")[0];
            Assert.Equal("Wrong address", record.MODIFICATION_REASON);
            // HasRows on the returned record set is false for an application with no record.
            Assert.False(modification.ReadData("DTR-none").HasRows);
            modification.Dispose();
        }
    }
}
