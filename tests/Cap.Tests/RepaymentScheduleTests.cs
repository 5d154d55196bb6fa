/*
 * Runs RepaymentScheduleBO through insert, read, update and delete of the rental rows for one
 * application, RPS-1, asserting the RENTAL_AMT values after each step. The constructor deletes
 * that application's rows first, so the insert starts from an empty schedule.
 */
using System.Data;
using System.Linq;
using Cap.Business.Components.RepaymentSchedule;
using Cap.Infrastructure.Entities.Proposal;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class RepaymentScheduleTests
    {
        public RepaymentScheduleTests()
        {
            DatabaseFixture.Execute("delete from pms_rental_detail where application_number = 'RPS-1'");
        }

        private static decimal[] Rentals(ProposalEntity schedule)
        {
            return schedule.ApplicationData.VehicleData.PMSRentalDetail.Rows.Cast<DataRow>().Select(r => (decimal)r["RENTAL_AMT"]).ToArray();
        }

        [Fact]
        public void ScheduleIsInsertedReadUpdatedAndDeleted()
        {
            using (RepaymentScheduleBO bo = new RepaymentScheduleBO())
            {
                ProposalEntity schedule = new ProposalEntity();
                // Positional values fill the table's columns in order: application number first,
                // rental amount last.
                schedule.ApplicationData.VehicleData.PMSRentalDetail.Rows.Add("RPS-1", 1m, 1, 3000m);
                schedule.ApplicationData.VehicleData.PMSRentalDetail.Rows.Add("RPS-1", 1m, 2, 3100m);
                bo.Insert(schedule);

                ProposalEntity read = bo.Read("RPS-1");
                Assert.Equal(new[] { 3000m, 3100m }, Rentals(read));
                read.ApplicationData.VehicleData.PMSRentalDetail.Rows[1]["RENTAL_AMT"] = 3200m;
                read.ApplicationData.VehicleData.PMSRentalDetail.Rows.Add("RPS-1", 1m, 3, 3300m);
                // One call must apply both the changed second amount and the new third row.
                bo.Update(read);
                Assert.Equal(new[] { 3000m, 3200m, 3300m }, Rentals(bo.Read("RPS-1")));

                // Delete takes the read DataSet; afterwards a read returns no rows.
                bo.Delete(bo.Read("RPS-1").DataSource);
                Assert.Empty(Rentals(bo.Read("RPS-1")));
            }
        }
    }
}
