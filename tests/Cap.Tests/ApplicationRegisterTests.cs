/*
 * Tests the two ApplicationRegisterBO classes, one from the register namespace and one from the
 * work-queue namespace, against four seeded AR applications. The register one is searched by
 * options and by date, and maps each mini-proposal status to a result. The work-queue one is
 * searched by date and transfers an application. The register one then reads the status that
 * transfer left behind.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Infrastructure.Entities.ApplicationRegister;
using Cap.Infrastructure.Entities.Enum;
using Xunit;
using RegisterBO = Cap.Business.Components.ApplicationRegister.ApplicationRegisterBO;
using WorkQueueRegisterBO = Cap.Business.Components.WorkQueue.ApplicationRegisterBO;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ApplicationRegisterTests
    {
        public ApplicationRegisterTests()
        {
            // AR-1 is at 23:00 on 1 May, inside a search starting 12:00 that day. AR-3 has status
            // 01 and AR-4 is on 4 May, so each is kept out of a different search.
            DatabaseFixture.Execute(@"
                delete from application where application_number like 'AR-%';
                insert into application (application_number, status_code, user_name, company_id, inserted_dte, mini_proposal_sts) values
                    ('AR-1', '05', 'ar.sales', 1702, '2033-05-01 23:00', 1), ('AR-2', '05', 'ar.other', 1702, '2033-05-02', 4),
                    ('AR-3', '01', 'ar.sales', 1702, '2033-05-03', 6), ('AR-4', '05', 'ar.sales', 1702, '2033-05-04', 7);");
        }

        private static string[] Numbers(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => (string)r["application_number"]).ToArray();
        }

        [Fact]
        public void RegisterBySearchOptionsAndByDateAndItsEditStatus()
        {
            // The window runs from noon on 1 May to 3 May with status 05. That matches AR-1 and
            // AR-2 but not AR-3, whose status is 01, or AR-4, dated 4 May.
            ApplicationRegisterSearchOpts options = new ApplicationRegisterSearchOpts { FromDate = new DateTime(2033, 5, 1, 12, 0, 0), ToDate = new DateTime(2033, 5, 3), StatusCode = "05" };
            using (RegisterBO register = new RegisterBO())
            {
                Assert.Equal(new[] { "AR-1", "AR-2" }, Numbers(register.Read(options, true)));
                // With false, nothing comes back until UserName is set, and then only that user's
                // applications do.
                Assert.Empty(Numbers(register.Read(options, false)));
                options.UserName = "ar.sales";
                Assert.Equal(new[] { "AR-1" }, Numbers(register.Read(options, false)));
                // For ar.sales on or after 3 May this gives AR-4 and AR-3, newest first. AR-1
                // falls before the date.
                Assert.Equal(new[] { "AR-4", "AR-3" }, Numbers(register.Read(new DateTime(2033, 5, 3), "ar.sales").DataSource.Tables[0]));

                // Seeded mini_proposal_sts values 1, 4, 6, and 7 map to these four results in
                // order.
                Assert.Equal(new[] { MiniProposalResult.Editable, MiniProposalResult.NotEditableMistakeType, MiniProposalResult.EDIVInvalidRec, MiniProposalResult.Error },
                    new[] { "AR-1", "AR-2", "AR-3", "AR-4" }.Select(register.ValidateMiniProposal).ToArray());
            }
        }

        [Fact]
        public void TransferPutsAnApplicationIntoTheWorkQueueOnce()
        {
            using (WorkQueueRegisterBO register = new WorkQueueRegisterBO())
            {
                // No status is given here, so AR-3 with status 01 appears next to AR-2. AR-1, late
                // on 1 May, falls before the range.
                Assert.Equal(new[] { "AR-2", "AR-3" }, Numbers(register.ReadApplicationRegister(new Cap.Infrastructure.Entities.WorkQueue.ApplicationRegisterSearchOpts { FromDate = new DateTime(2033, 5, 2), ToDate = new DateTime(2033, 5, 3) })));
                Assert.Equal(1, register.TransferToWQ("AR-1"));
                // The second transfer of the same application reports 0, so it is counted once.
                Assert.Equal(0, register.TransferToWQ("AR-1"));
            }
            using (RegisterBO register = new RegisterBO())
            {
                // After the transfer, the register reports status "93" for AR-1.
                Assert.Equal("93", register.GetApplicationStatus("AR-1"));
            }
        }
    }
}
