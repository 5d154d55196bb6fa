/*
 * Checks the portal menu and business rules for one seeded user with role 8. The role gets two
 * privileges and a three-node menu, one node of which needs a privilege the role lacks. It also
 * gets one rule for PORTAL and one for another application.
 */
using System.Data;
using System.Linq;
using Cap.Business.Components.ApplicationPortal;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class PortalTests
    {
        public PortalTests()
        {
            // The password was last changed ten days ago with a 30-day period, which gives the 20
            // days ReadNoOfExpiryDays should return.
            DatabaseFixture.Execute(@"
                delete from bp_sys_user where workflow_login_nme = 'portal.a';
                insert into bp_sys_user (workflow_login_nme, role_id, last_passwordexpiry_dte, password_expiry_msr)
                    values ('portal.a', 8, current_date - 10, 30);
                delete from role_privilege where role_id = 8;
                insert into role_privilege values (8, 'MENU_QUOTE'), (8, 'MENU_NEW_QUOTE');
                delete from menu_tree where application_id = 'PORTAL';
                insert into menu_tree values
                    ('PORTAL', 'Quotation', null, null, 1, 'MENU_QUOTE'),
                    ('PORTAL', 'New quotation', 'Quotation', 'quote.aspx', 2, 'MENU_NEW_QUOTE'),
                    ('PORTAL', 'Reports', null, 'reports.aspx', 3, 'MENU_REPORTS');
                delete from business_rule where role_id = 8;
                insert into business_rule values ('PORTAL', 8, 'EDIT_RATE', 'N'), ('OTHER', 8, 'EDIT_TERM', 'Y');");
        }

        private static string[] Nodes(DataTable tree)
        {
            return tree.Rows.Cast<DataRow>().Select(r => (string)r["node_nme"]).ToArray();
        }

        [Fact]
        public void MenuShowsOnlyTheNodesTheUsersPrivilegesReach()
        {
            using (TreeBO tree = new TreeBO())
            {
                // Reports needs MENU_REPORTS, which role 8 lacks, so only the two granted nodes
                // appear, parent before child.
                Assert.Equal(new[] { "Quotation", "New quotation" }, Nodes(tree.Read("portal.a").DataSource.Tables["Tree"]));
                Assert.Equal(new[] { "New quotation" }, Nodes(tree.ReadChildNode("portal.a", "PORTAL", "Quotation").DataSource.Tables["Tree"]));
                Assert.Equal(2, tree.ReadUserPrivileges("portal.a").DataSource.Tables["Privileges"].Rows.Count);
                Assert.Equal("1.0.0", tree.ReadVersionNumber().DataSource.Tables["Version"].Rows[0][0]);
                Assert.Equal(20, tree.ReadNoOfExpiryDays("portal.a"));
                // An unknown user gives -1 rather than an error.
                Assert.Equal(-1, tree.ReadNoOfExpiryDays("nobody"));
            }
        }

        [Fact]
        public void BusinessRulesAreThoseOfTheApplicationForTheUsersRole()
        {
            using (BusinessRuleBO rules = new BusinessRuleBO())
            {
                // The OTHER rule for the same role is excluded, leaving only the PORTAL rule.
                DataTable table = rules.getBusinessRules("PORTAL", "portal.a").DataSource.Tables["BusinessRule"];
                Assert.Equal("EDIT_RATE", table.Rows.Cast<DataRow>().Single()["rule_cde"]);
            }
        }
    }
}
