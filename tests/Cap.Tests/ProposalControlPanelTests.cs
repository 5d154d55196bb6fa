/*
 * Drives ProposalControlPanelBO over a fixed set of PCP- applications. It covers work lists by
 * date and by search options, lookup lists and templates, checker and approver assignment, status
 * reads and changes, mini-proposal validation and the hand-off of interface values. The
 * constructor deletes all PCP- data and reseeds it before each test, so tests that change statuses
 * do not affect each other.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Components.Proposal;
using Cap.Infrastructure.Entities.Enum;
using Cap.Infrastructure.Entities.Proposal;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ProposalControlPanelTests
    {
        public ProposalControlPanelTests()
        {
            // Seeds two users of company 1701 and four applications of differing status and owner.
            // It also seeds two status 98 templates without a company and one vehicle type and
            // product shared by PCP-1 and PCP-2. PCP-3 belongs to a user outside the seeded pair.
            DatabaseFixture.Execute(@"
                delete from application where application_number like 'PCP-%';
                delete from contract_detail where application_number like 'PCP-%';
                delete from vehicle_detail where application_number like 'PCP-%';
                delete from applicant_type where application_number like 'PCP-%';
                delete from applicant_detail where application_number like 'PCP-%';
                delete from print_authorization where application_number like 'PCP-%';
                delete from interface_table where application_number like 'PCP-%';
                delete from credit_bureau_request where application_number like 'PCP-%';
                delete from bp_sys_user where workflow_login_nme like 'pcp.%';
                delete from asset_lookup where miocn_id = 'PCP-M';
                delete from financial_product where financial_product_id = 1701;
                insert into bp_sys_user (workflow_login_nme, user_nme, company_id) values ('pcp.sales', 'Sales', 1701), ('pcp.checker', 'Checker', 1701);
                insert into application (application_number, status_code, user_name, company_id, inserted_dte, template_dsc, extension_nbr, mini_proposal_sts) values
                    ('PCP-1', '93', 'pcp.sales', 1701, '2032-03-01 09:00', null, '0000042', 5), ('PCP-2', '01', 'pcp.sales', 1701, '2032-03-02', null, null, 6),
                    ('PCP-3', '95', 'pcp.other', 1701, '2032-03-03', null, null, null), ('PCP-4', '05', 'pcp.sales', 1701, '2032-02-01', null, null, 3),
                    ('PCP-T1', '98', 'pcp.sales', null, '2032-01-01', 'Lease 36 months', null, null), ('PCP-T2', '98', 'pcp.sales', null, '2032-01-01', 'Hire purchase', null, null);
                insert into contract_detail (application_number, product_type, activation_dte) values ('PCP-1', 1701, null), ('PCP-2', 1701, '2032-03-05');
                insert into vehicle_detail (application_number, vehicle_type_cde) values ('PCP-1', 'PCPV'), ('PCP-2', 'PCPV');
                insert into asset_lookup (miocn_id, vehicle_type_cde, vehicle_type_dsc) values ('PCP-M', 'PCPV', 'Pickup');
                insert into financial_product values (1701, 'PCP lease', 'L');
                insert into applicant_type (application_number, identification_code, applicant_type, main_applicant) values ('PCP-1', 1, 'I', 'Y'), ('PCP-1', 2, 'C', 'N');
                insert into applicant_detail (application_number, identification_code, occupation_cde) values ('PCP-1', 1, 'ENG'), ('PCP-1', 2, 'MGR');
                insert into print_authorization (application_number, from_user, action_cde) values ('PCP-2', 'pcp.sales', 'R'), ('PCP-2', 'pcp.sales', 'A');");
        }

        private static string[] Numbers(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => (string)r["application_number"]).ToArray();
        }

        private static string[] Templates(ApplicationEntity application)
        {
            return application.ApplicationData.Rows.Cast<ApplicationEntity.APPLICATIONRow>().Select(r => r.APPLICATION_NUMBER).ToArray();
        }

        [Fact]
        public void WorkListBySinceDateAndBySearchOptionsUnderTheUserRule()
        {
            using (ProposalControlPanelBO cp = new ProposalControlPanelBO())
            {
                // The since time falls on PCP-1's insert day but after its insert time, yet PCP-1
                // and PCP-2 both come back, newest first. The earlier PCP-4 and the templates do
                // not.
                Assert.Equal(new[] { "PCP-2", "PCP-1" }, Numbers(cp.Read(new DateTime(2032, 3, 1, 15, 0, 0), "pcp.sales").DataSource.Tables["ProposalControlPanel"]));

                ProposalCPSearchOpts mine = new ProposalCPSearchOpts { UserName = "pcp.sales", VehicleType = "PCPV", ProductType = 1701 };
                // User, vehicle type and product match the two applications with contract and
                // vehicle rows. The printing panel keeps only PCP-2, the one with an activation
                // date and print authorization rows.
                Assert.Equal(new[] { "PCP-2", "PCP-1" }, Numbers(cp.Read(mine, false)));
                Assert.Equal(new[] { "PCP-2" }, Numbers(cp.contractPrintingPanelRead(mine, false)));
                // ReadCP returns typed rows, and sorting makes the comparison independent of their
                // order.
                Assert.Equal(new[] { "PCP-2", "PCP-1" }, cp.ReadCP(mine, false).m_current.Select(c => c.APPLICATION_NUMBER).OrderByDescending(n => n));

                ProposalCPSearchOpts waiting = new ProposalCPSearchOpts { StatusCode = "95" };
                // With the flag false, a status 95 search finds nothing, and with it true PCP-3
                // appears. Results are narrowed to PCP- rows because the shared database may hold
                // others.
                Assert.Empty(Numbers(cp.Read(waiting, false)));
                Assert.Empty(cp.ReadCP(waiting, false).m_current);
                Assert.Equal(new[] { "PCP-3" }, Numbers(cp.Read(waiting, true)).Where(n => n.StartsWith("PCP-")));
                Assert.Equal("PCP-3", cp.ReadCP(waiting, true).m_current.Single(c => c.APPLICATION_NUMBER.StartsWith("PCP-")).APPLICATION_NUMBER);
            }
        }

        [Fact]
        public void PanelListsAndTemplatesOfAUser()
        {
            using (ProposalControlPanelBO cp = new ProposalControlPanelBO())
            {
                Assert.Contains("Waiting for Checking", cp.ReadApplicationStatus().DataSource.Tables[0].Rows.Cast<DataRow>().Select(r => r["description"]));
                Assert.Contains("Pickup", cp.ReadVehicleTypes().DataSource.Tables[0].Rows.Cast<DataRow>().Select(r => r["vehicle_type_dsc"]));
                Assert.Contains("PCP lease", cp.ReadProductTypes().DataSource.Tables[0].Rows.Cast<DataRow>().Select(r => r["financial_product_dsc"]));
                Assert.Equal(new[] { "pcp.checker", "pcp.sales" }, cp.ReadUserName("pcp.sales").DataSource.Tables[0].Rows.Cast<DataRow>().Select(r => r["workflow_login_nme"]));

                Assert.Equal(new[] { "PCP-T2", "PCP-T1" }, Templates(cp.ReadTemplate("pcp.sales")));
                Assert.Equal(new[] { "PCP-T1" }, Templates(cp.SearchTemplate("pcp.sales", "LEASE")));
            }
        }

        [Fact]
        public void AssignmentStatusesAndTheCompanyQueue()
        {
            using (ProposalControlPanelBO cp = new ProposalControlPanelBO())
            {
                // An application without an assigned checker yields an empty string from
                // CheckUser.
                cp.updateCheckingUser("PCP-1", "pcp.checker");
                cp.updateApprovalUser("PCP-1", "pcp.approver");
                cp.UpdateCPStatus("PCP-1", "L");
                Assert.Equal(new[] { "pcp.checker", "pcp.approver", "" }, new[] { cp.CheckUser("PCP-1"), cp.CheckApprovalUser("PCP-1"), cp.CheckUser("PCP-2") });
                Assert.Equal("L", cp.Read(new DateTime(2032, 3, 1), "pcp.sales").DataSource.Tables[0].Select("application_number = 'PCP-1'")[0]["cp_status"]);

                // The checker's one task is PCP-1, and the approval lookup returns PCP-3, whose
                // approver is never set here.
                Assert.Equal(new[] { 1, 1 }, new[] { cp.GetTaskCount("pcp.checker"), cp.GetTaskForApprovalCount("pcp.checker") });
                Assert.Equal("PCP-1", cp.GetApplicationNumberWaitingForChecking("pcp.checker"));
                Assert.Equal("PCP-3", cp.GetApplicationNumberWaitingForApproval("pcp.checker"));

                // Moving PCP-4 to waiting-for-checking makes it the checker's next application
                // without any assignment. Changing it to 06 then leaves the task count at 1.
                cp.UpdateStatusWaitingForChecking("PCP-4");
                Assert.Equal("PCP-4", cp.GetApplicationNumberWaitingForChecking("pcp.checker"));
                cp.ChangeApplicationStatus("PCP-4", "06");
                Assert.Equal("06", cp.GetApplicationStatus("PCP-4"));
                Assert.Equal(1, cp.GetTaskCount("pcp.checker"));
            }
        }

        [Fact]
        public void FactsOfAnApplicationAndTheMiniProposalResult()
        {
            using (ProposalControlPanelBO cp = new ProposalControlPanelBO())
            {
                // Expected PCP-1 facts: status, insert date without time, type of the main
                // applicant, extension number and occupation of the first applicant.
                Assert.Equal(new[] { "93", "2032-03-01", "I", "0000042", "ENG" },
                    new[] { cp.GetApplicationStatus("PCP-1"), cp.GetApplicationInfo("PCP-1"), cp.GetApplicantType("PCP-1"), cp.GetExtNumber("PCP-1"), cp.GetOccupationCode("PCP-1") });
                // Print authorization is per user: pcp.sales has rows R and A and gets A, and a
                // user with no rows gets an empty string.
                Assert.Equal(new[] { "A", "" }, new[] { cp.GetPrintAuthorization("PCP-2", "pcp.sales"), cp.GetPrintAuthorization("PCP-2", "pcp.other") });
                // Only PCP-2 has an activation date, and only it counts as activated.
                Assert.Equal(new[] { false, true }, new[] { cp.isContractActivated("PCP-1"), cp.isContractActivated("PCP-2") });

                // Mini-proposal status 5 and 6 (PCP-1, PCP-2) map to
                // Last_application_was_Blacklisted, 3 (PCP-4) to Re_Submit, and none (PCP-3) to
                // Request_Processed.
                Assert.Equal(new[] { MiniProposalResult.Last_application_was_Blacklisted, MiniProposalResult.Last_application_was_Blacklisted, MiniProposalResult.Re_Submit, MiniProposalResult.Request_Processed },
                    new[] { "PCP-1", "PCP-2", "PCP-4", "PCP-3" }.Select(cp.ValidateMiniProposal).ToArray());
            }
        }

        [Fact]
        public void InterfaceValuesAreHandedOffAndTakenAndACreditBureauRequestIsQueued()
        {
            // Builds INTERFACE_TABLE by hand with the four columns handed to
            // InsertInterfaceValues, with WK_IND starting as N.
            ProposalControlPanel panel = new ProposalControlPanel();
            DataTable values = panel.DataSource.Tables.Add("INTERFACE_TABLE");
            values.Columns.Add("APPLICATION_NUMBER");
            values.Columns.Add("INTERFACE_CDE");
            values.Columns.Add("INTERFACE_VALUE");
            values.Columns.Add("WK_IND");
            values.Rows.Add("PCP-1", "AMOUNT", "80000", "N");
            using (ProposalControlPanelBO cp = new ProposalControlPanelBO())
            {
                // UpdateInterfaceValues returns an empty string while no values are stored and Y
                // once the row has been inserted.
                Assert.Equal("", cp.UpdateInterfaceValues("PCP-1"));
                cp.InsertInterfaceValues(panel);
                Assert.Equal("Y", cp.UpdateInterfaceValues("PCP-1"));
                // CreditBureauValues queues one credit_bureau_request row, which is counted after
                // the BO is disposed.
                cp.CreditBureauValues("PCP-1");
            }
            Assert.Equal(1L, DatabaseFixture.Scalar("select count(*) from credit_bureau_request where application_number = 'PCP-1'"));
        }

    }
}
