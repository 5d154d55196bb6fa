/*
 * Checks ApplicationConditionBO and ApplicationReasonBO against seeded approval rows. Conditions
 * are inserted and updated through the entity's table, then read back per application, all
 * together, and per approver within a date period. The condition set for an application and a
 * status-code lookup are checked too. Approval reasons are read, one deleted and one added, and a
 * single Update saves both changes.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Components.WorkQueue;
using Cap.Infrastructure.Entities.WorkQueue;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ApplicationConditionTests
    {
        /// <summary>
        /// Returns the condition codes in the order the table holds them.
        /// </summary>
        private static string[] Codes(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => (string)r["condition_cde"]).ToArray();
        }

        [Fact]
        public void ConditionsAreInsertedUpdatedAndReadByApplicationUserAndPeriod()
        {
            // The ACT-2 times sit at the very start and end of a day, and ACT-3 is split across
            // another day and another approver, so the period query has both edges to test.
            DatabaseFixture.Execute(@"
                delete from approval_condition where application_number like 'ACT-%';
                insert into approval_condition (application_number, condition_cde, condition_status, approved_by, approved_dte) values
                    ('ACT-2', 'C01', 'O', 'act.user', '2031-03-01 00:00:00'), ('ACT-2', 'C02', 'O', 'act.user', '2031-03-02 23:59:30'),
                    ('ACT-3', 'C01', 'O', 'act.user', '2031-03-03 00:00:00'), ('ACT-3', 'C02', 'O', 'act.other', '2031-03-02 12:00:00');");
            ApplicationConditionBO bo = new ApplicationConditionBO();
            ApplicationCondition conditions = bo.Read("ACT-1");
            DataTable table = conditions.DataSource.Tables["APPROVAL_CONDITION"];
            // The values follow the table's column order: application, code, a description, status
            // "O", approver, and approval time.
            table.Rows.Add("ACT-1", "C02", "Guarantor", "O", "act.new", DateTime.Now);
            bo.Insert(conditions);
            // Rows[0] is the row just inserted, the only ACT-1 condition.
            table.Rows[0]["CONDITION_STATUS"] = "C";
            bo.Update(conditions);
            Assert.Equal("C", bo.Read("ACT-1").DataSource.Tables["APPROVAL_CONDITION"].Rows[0]["condition_status"]);
            // Four seeded ACT-2 and ACT-3 rows plus the one ACT-1 row make 5.
            Assert.Equal(5, bo.ReadAll().DataSource.Tables["APPROVAL_CONDITION"].Select("application_number like 'ACT-%'").Length);

            // The period covers whole days: the first from midnight, the last up to 23:59:59.
            DataTable period = bo.ReadAll("act.user", new DateTime(2031, 3, 1, 15, 0, 0), new DateTime(2031, 3, 2, 8, 0, 0)).DataSource.Tables["APPROVAL_CONDITION"];
            // Run from 15:00 on 1 March to 08:00 on 2 March, the query widens to whole days. That
            // takes in ACT-2 at 00:00 on the 1st and 23:59:30 on the 2nd. ACT-3 C01 falls on the
            // 3rd, and C02 belongs to act.other.
            Assert.Equal(new[] { "ACT-2", "ACT-2" }, period.Rows.Cast<DataRow>().Select(r => (string)r["application_number"]));

            // The condition set holds every condition code, with the application's status where it has one.
            DataTable set = bo.getApprovalConditionForApplication("ACT-1").DataSource.Tables["APPROVAL_CONDITION_SET"];
            Assert.Equal(new[] { "C01", "C02", "C03" }, Codes(set));
            // Only C02 has an ACT-1 condition, closed to "C" above, so the other codes carry
            // DBNull.
            Assert.Equal(new object[] { DBNull.Value, "C", DBNull.Value }, set.Rows.Cast<DataRow>().Select(r => r["condition_status"]));

            Assert.Equal("04", bo.GetApplicationStatusCode("05"));
        }

        [Fact]
        public void ApprovalReasonsAreReadAndUpdated()
        {
            DatabaseFixture.Execute("delete from approval_reason where application_number = 'ACT-R'; insert into approval_reason values ('ACT-R', 'R01', 'Salary');");
            ApplicationReasonBO bo = new ApplicationReasonBO();
            ApprovalReason reasons = bo.Read("ACT-R");
            DataTable table = reasons.DataSource.Tables["APPROVAL_REASON"];
            Assert.Equal("Salary", table.Rows[0]["comments"]);
            // Delete only marks the row. It stays in the table as deleted so Update can remove it
            // from the database.
            table.Rows[0].Delete();
            table.Rows.Add("ACT-R", "R02", "No other debts");
            bo.Update(reasons);
            // Only R02 remains after the delete and insert, and Assert.Single fails on any other
            // count.
            DataRow reason = Assert.Single(bo.Read("ACT-R").DataSource.Tables["APPROVAL_REASON"].Rows.Cast<DataRow>());
            Assert.Equal("R02", reason["reason_cde"]);
        }
    }
}
