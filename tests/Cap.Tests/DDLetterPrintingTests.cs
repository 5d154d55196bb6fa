/*
 * Checks the letter-printing business object against the shared test database. The constructor
 * deletes every row keyed by the 'DDL-' prefix or the 9601 and 'DDL-' ids, then reseeds them, so
 * each test starts from the same data. The first test covers bank records, letter documents,
 * applicant names, branch renaming, rental maximum and the bank-association flag. The second test
 * covers the lookup tables and sign-off requests. Both tests open the object in a using block, so
 * it is disposed when the test ends.
 */
using System.Data;
using Cap.Business.Components.WorkQueue;
using Cap.Infrastructure.Entities.WorkQueue;
using Xunit;

namespace Cap.Tests
{
    /// <summary>
    /// Joins the "Database" collection, so the schema built once by DatabaseFixture is shared, and
    /// this class never runs in parallel with the other classes that reuse the same tables.
    /// </summary>
    [Collection("Database")]
    public class DDLetterPrintingTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test.
        /// Deleting before inserting lets a rerun after a failed test start clean without key
        /// clashes.
        /// </summary>
        public DDLetterPrintingTests()
        {
            // Removing the BANK_ASSOCIATION_WITH_FC row matters because the first test expects "F"
            // when no row exists. The two applicants are identification code 1 (type 'I') and code
            // 2 (type 'G'), and the two rentals are 3200 and 4100.50.
            DatabaseFixture.Execute(@"
                delete from bank_dd where application_number like 'DDL-%';
                delete from applicant_type where application_number like 'DDL-%';
                delete from applicant_detail where application_number like 'DDL-%';
                delete from vehicle_detail where application_number like 'DDL-%';
                delete from pms_rental_detail where application_number like 'DDL-%';
                delete from dd_letter_document where application_number like 'DDL-%';
                delete from sign_off_request where application_number like 'DDL-%';
                delete from dd_bank_branch where bank_id = 9601;
                delete from seal_page_config where document_cde = 'DDL-DOC';
                delete from seal_signature_config where electronic_id = 'DDL-E1';
                delete from stationary_template where asset_make_cde = 'DDL-MK';
                delete from config_parameters where parameter_nme = 'BANK_ASSOCIATION_WITH_FC';
                insert into applicant_type (application_number, identification_code, applicant_type) values ('DDL-1', 1, 'I'), ('DDL-1', 2, 'G');
                insert into applicant_detail (application_number, identification_code, first_name_eng, last_name_eng) values ('DDL-1', 1, 'Wang', 'Fang'), ('DDL-1', 2, 'Zhao', 'Li');
                insert into vehicle_detail values ('DDL-1', 'DDL-MK', 'M1');
                insert into stationary_template values (9601, 'DDL-MK', 'SH', 'CONTRACT', 'E', 'contract.docx');
                insert into pms_rental_detail values ('DDL-1', 1, 1, 3200), ('DDL-1', 1, 2, 4100.50);
                insert into dd_letter_document values ('DDL-1', 'DDLETTER', 'DD letter');
                insert into dd_bank_branch values (9601, 1, 'Old name');
                insert into seal_page_config values ('DDL-DOC', 2, 100, 200);
                insert into seal_signature_config (electronic_id, signature_nme) values ('DDL-E1', 'Company seal');");
        }

        /// <summary>
        /// Expects the bank record to follow the tenth argument. The two "Y" calls leave one record
        /// between them, and the "N" call adds another, giving two rows in total.
        /// </summary>
        [Fact]
        public void DDBankRecordIsReplacedPerUnionPayIndicatorAndLettersAndApplicantDataAreRead()
        {
            using (DDLetterPrintingBO dd = new DDLetterPrintingBO())
            {
                // The second call repeats the first except for the account number, 6333 instead of
                // 6222.
                string first = dd.UpdateDDBankBO("DDL-1", 9601, 1, "A", "Wang Fang", "6222", "Wang Fang", 1, "ddl.u", "Y", "AG1", "S", "ID", "139", "CUP", 500m, 100m, "N", "", "F", "ICBC", "102", "ICBC", "H1");
                string second = dd.UpdateDDBankBO("DDL-1", 9601, 1, "A", "Wang Fang", "6333", "Wang Fang", 1, "ddl.u", "Y", "AG1", "S", "ID", "139", "CUP", 500m, 100m, "N", "", "F", "ICBC", "102", "ICBC", "H1");
                dd.UpdateDDBankBO("DDL-1", 9601, 1, "A", "Wang Fang", "6444", "Wang Fang", 1, "ddl.u", "N", "", "S", "ID", "139", "", 0m, 0m, "N", "", "F", "ICBC", "102", "", "");
                // A new dd_cde after the repeated "Y" call shows the record was written afresh
                // rather than kept under its old code.
                Assert.NotEqual(first, second);
                // Two rows remain after three calls, and row 0 holds the second call's code and
                // account. This means the first record was replaced and the "N" record was added.
                DataTable banks = dd.ReadBankData(new DDBank(), "DDL-1").DataSource.Tables["BANK_DD"];
                Assert.Equal(2, banks.Rows.Count);
                Assert.Equal(second, banks.Rows[0]["dd_cde"].ToString());
                Assert.Equal("6333", banks.Rows[0]["account_number"]);

                // ReadDDLetterDocuments builds its own entity. ReadDDletterDocument fills the
                // entity the caller passes in and hands back that same instance, which is why
                // Assert.Same is used.
                Assert.Equal("DD letter", dd.ReadDDLetterDocuments("DDL-1").DataSource.Tables["DD_LETTER_DOCUMENT"].Rows[0]["document_dsc"]);
                DDLetterDocument letter = new DDLetterDocument();
                Assert.Same(letter, dd.ReadDDletterDocument(letter, "DDL-1"));
                Assert.Equal(1, letter.DataSource.Tables["DD_LETTER_DOCUMENT"].Rows.Count);

                // ReadAccountName fills a table the caller supplies. Row 1 is the second
                // applicant, with first and last name joined by a space: "Zhao" + "Li" gives "Zhao
                // Li".
                DataTable names = new DataTable();
                dd.ReadAccountName(names, "DDL-1");
                Assert.Equal("Zhao Li", names.Rows[1]["account_name"]);
                DataTable applicants = new DataTable();
                dd.ReadApplicant_detail(applicants, "DDL-1");
                Assert.Equal(2, applicants.Rows.Count);

                // Bank and branch ids are passed as strings here. The result is checked with a
                // direct query instead of a read through the business object.
                dd.UpdateDDBranchName("9601", "1", "New name");
                Assert.Equal("New name", DatabaseFixture.Scalar("select branch_nme from dd_bank_branch where bank_id = 9601 and branch_id = 1"));
                // The larger of the seeded rentals 3200 and 4100.50 is 4100.50. An application
                // with no rental rows yields 0 rather than null or an exception.
                Assert.Equal(4100.50m, dd.ReadMaxRentalAmount("DDL-1"));
                Assert.Equal(0m, dd.ReadMaxRentalAmount("DDL-none"));
                // With no config row the flag reads "F". After the 'T' row is inserted the next
                // call returns "T", so the value is read on each call and not held from the first
                // one.
                Assert.Equal("F", dd.VerifyBankAssociationWithFC());
                DatabaseFixture.Execute("insert into config_parameters values ('BANK_ASSOCIATION_WITH_FC', 'T')");
                Assert.Equal("T", dd.VerifyBankAssociationWithFC());
            }
        }

        [Fact]
        public void SignOffRequestsAreStoredSelectedAndDeletedByBatch()
        {
            using (DDLetterPrintingBO dd = new DDLetterPrintingBO())
            {
                // Row 1 is the guarantor seeded with type 'G'.
                Assert.Equal("G", dd.getApplicantInformation("DDL-1").Rows[1]["applicant_type"]);
                // Comes from the ('DDL-DOC', 2, 100, 200) seal page row, and is compared as an
                // int.
                Assert.Equal(200, dd.getSealPageConfig("DDL-DOC").Rows[0]["position_y"]);
                Assert.Equal("Company seal", dd.getSealSignatureConfig("DDL-E1").Rows[0]["signature_nme"]);
                // The template is reached through the vehicle's make, 'DDL-MK', which matches the
                // seeded stationary_template row.
                Assert.Equal("contract.docx", dd.getEStationeries("DDL-1").Rows[0]["template_file"]);

                // Batch B1 holds two versions of document D1 (1 and 2) with hashes h1 and h2.
                // Batch B2 holds document D2. The three rows differ in their flag and type
                // arguments, so the filtered selects below return different subsets.
                dd.insertSignOffRequest("DDL-B1", "DDL-1", "Contract", "D1", "F", "h1", "E", 1m, "F", "F");
                dd.insertSignOffRequest("DDL-B1", "DDL-1", "Contract", "D1", "T", "h2", "S", 2m, "F", "F");
                dd.insertSignOffRequest("DDL-B2", "DDL-1", "Form", "D2", "T", "h3", "E", 1m, "T", "F");
                // Selecting by application, document and version 2 picks out the h2 row.
                Assert.Equal("h2", dd.selectSignOffRequest("DDL-1", "D1", 2m).Rows[0]["file_hash"]);
                // One of the three requests counts as initiated, and two count for the E
                // selection.
                Assert.Equal(1, dd.selectInitiatedSignOffRequest("DDL-1").Rows.Count);
                Assert.Equal(2, dd.selectESignOffRequests("DDL-1").Rows.Count);
                // Deleting by batch id removes both B1 rows, so only D2 is left.
                dd.deleteSignOffRequest("DDL-B1");
                Assert.Equal("D2", dd.selectAllSignOffRequests("DDL-1").Rows[0]["doc_id"]);
                Assert.Equal(1, dd.selectAllSignOffRequests("DDL-1").Rows.Count);
            }
        }
    }
}
