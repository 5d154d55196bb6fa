/*
 * Exercises PhoneVerificationBO's two forms of the same rows, the DataSet entity and the
 * WorkQueueEntity list, together with the document header and field-investigator lookups and
 * PhoneVerificationHistoryBO per applicant. The constructor clears all PHV- rows and investigators
 * 9701 to 9703, then seeds one application in branch 97. It also seeds three investigators, one of
 * them in branch 98, and one document header, so the counts below are exact.
 */
using System.Data;
using Cap.Business.Components.WorkQueue;
using Cap.Infrastructure.Entities.WorkQueue;
using CAP.Business.Contracts.WorkQueue;
using Xunit;
using PhoneRow = CAP.Business.Contracts.WorkQueue.PhoneVerification;

namespace Cap.Tests
{
    [Collection("Database")]
    public class PhoneVerificationTests
    {
        public PhoneVerificationTests()
        {
            DatabaseFixture.Execute(@"
                delete from phoneverification where application_number like 'PHV-%';
                delete from phoneverificationhistory where application_number like 'PHV-%';
                delete from document_list_header where application_number like 'PHV-%';
                delete from application where application_number like 'PHV-%';
                delete from field_investigator where fi_id between 9701 and 9703;
                insert into application (application_number, bp_branch_id) values ('PHV-1', 97);
                insert into field_investigator values (9701, 'Zhou', 97), (9702, 'Chen', 97), (9703, 'Far away', 98);
                insert into document_list_header values ('PHV-1', 'ID', 'R', null);");
        }

        [Fact]
        public void VerificationsAreSavedAndReadInBothFormsWithTheDTSHeaderAndClosestFI()
        {
            using (PhoneVerificationBO phone = new PhoneVerificationBO())
            {
                WorkQueueEntity entry = new WorkQueueEntity();
                entry.PhoneFaxVerification.Add(new PhoneRow { APPLICATION_NUMBER = "PHV-1", IDENTIFICATION_CODE = 1, IDENTIFICATION_NUMBER = 1, PHONE_TYPE = "P", PHONE_NUMBER = "021-1" });
                entry.PhoneFaxVerification.Add(new PhoneRow { APPLICATION_NUMBER = "PHV-1", IDENTIFICATION_CODE = 1, IDENTIFICATION_NUMBER = 2, PHONE_TYPE = "F", PHONE_NUMBER = "021-2" });
                // Save takes the list form and reports success as T.
                Assert.Equal("T", phone.Save(entry));

                Cap.Infrastructure.Entities.WorkQueue.PhoneVerification verification = phone.ReadPhoneVerification("PHV-1");
                DataTable rows = verification.DataSource.Tables["PHONEVERIFICATION"];
                rows.Rows[0]["VERIFIED_IND"] = "T";
                phone.Update(verification);
                // Adds a phone for a second applicant through Insert, and Read with identification
                // code 2 then returns only that row.
                rows.Rows.Add("PHV-1", 2m, 1m, "P", "010-9", "F", "no answer");
                phone.Insert(verification);
                Assert.Equal("no answer", phone.Read("PHV-1", "2").DataSource.Tables["PHONEVERIFICATION"].Rows[0]["remarks"]);

                WorkQueueEntity read = phone.ReadPhoneVerificationGEN("PHV-1");
                Assert.Equal("1", read.IDENTIFICATION_NUMBER);
                // Three rows: the two saved through Save plus the one inserted.
                // IDENTIFICATION_NUMBER on the entity comes back as a string.
                Assert.Equal(3, read.PhoneFaxVerification.Count);
                Assert.Equal("T", read.PhoneFaxVerification.Find(p => p.IDENTIFICATION_CODE == 1 && p.IDENTIFICATION_NUMBER == 1).VERIFIED_IND);
                // An unknown application gives an empty list, not null, since Assert.Empty would
                // throw on null.
                Assert.Empty(phone.ReadPhoneVerificationGEN("PHV-none").PhoneFaxVerification);

                Assert.Equal("R", phone.ReadDTSHEader("PHV-1").DataSource.Tables["DOCUMENT_LIST_HEADER"].Rows[0]["document_status"]);
                DataTable investigators = phone.ReadClosestFI("PHV-1");
                // Only investigators of the application's branch 97 are returned, so the branch 98
                // one is left out. The second seeded investigator comes first, so the order is not
                // by id.
                Assert.Equal(2, investigators.Rows.Count);
                Assert.Equal("Chen", investigators.Rows[0]["fi_nme"]);
                Assert.Empty(phone.ReadClosestFI("PHV-none").Rows);
            }
        }

        [Fact]
        public void VerificationHistoryIsInsertedUpdatedAndReadPerApplicant()
        {
            PhoneVerificationHistoryBO history = new PhoneVerificationHistoryBO();
            PhoneVerificationHistory entity = history.ReadPhoneVerificationHistory("PHV-1");
            DataTable rows = entity.DataSource.Tables["PHONEVERIFICATIONHISTORY"];
            // One history row for each of two applicants, so the per-applicant read below returns
            // a single row.
            rows.Rows.Add("PHV-1", 1m, 1, "021-1", "F", "busy", "phv.u");
            rows.Rows.Add("PHV-1", 2m, 1, "010-9", "T", "ok", "phv.u");
            history.Insert(entity);
            // The verified flag changed on the first row must persist, which the per-applicant
            // read below checks.
            rows.Rows[0]["VERIFIED_IND"] = "T";
            history.Update(entity);

            Assert.Equal(2, history.ReadPhoneVerificationHistory("PHV-1").DataSource.Tables["PHONEVERIFICATIONHISTORY"].Rows.Count);
            DataTable first = history.ReadPhoneVerificationHistory("PHV-1", "1").DataSource.Tables["PHONEVERIFICATIONHISTORY"];
            Assert.Equal("T", first.Rows[0]["verified_ind"]);
            Assert.Single(first.Rows);
            history.Dispose();
        }
    }
}
