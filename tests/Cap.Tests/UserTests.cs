/*
 * Exercises the user component against seeded rows: password change and login, profile, role,
 * active flag, business rules and privileges, default dealer, forwarding to a team lead, and
 * reading an applicant image with its name. Before each test the constructor removes and reinserts
 * the user.* users, their dealer links and the related rule, privilege and criteria rows. As a
 * result, user.a carries role 3, company 10 and three dealers, while user.b has no role, company
 * or dealer.
 */
using Cap.Business.Components.ApplicationPortal;
using Cap.Business.Components.User;
using CAP.Business.Contracts;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class UserTests
    {
        public UserTests()
        {
            DatabaseFixture.Execute(@"
                delete from bp_sys_user where workflow_login_nme like 'user.%';
                delete from user_dealer where workflow_login_nme like 'user.%';
                insert into bp_sys_user (workflow_login_nme, user_nme, workflow_password_txt, role_id, company_id)
                    values ('user.a', 'User A', '', 3, 10), ('user.b', 'User B', '', null, null);
                insert into business_partner values (7, 'Dealer 7'), (19, 'Dealer 19'), (42, 'Dealer 42') on conflict do nothing;
                insert into user_dealer values ('user.a', 42), ('user.a', 7), ('user.a', 19);
                insert into role_privilege values (3, 'PROPOSAL_EDIT') on conflict do nothing;
                insert into business_rule values ('CAP', 3, 'MAX_FINANCE', '500000') on conflict do nothing;
                insert into workflow_criteria values (5, 'user.b') on conflict do nothing;");
        }

        [Fact]
        public void LoginAcceptsThePasswordThatAPasswordChangeStored()
        {
            using (ChangePasswordBO change = new ChangePasswordBO())
            {
                Assert.Equal("Password Changed", change.ChangePasswordProcess("user.a", "Secret#1", ""));
            }
            using (UserBO user = new UserBO())
            {
                Assert.Equal("user.a", user.IsUserValid("user.a", "Secret#1"));
                // A password that differs only in case is rejected, as is an unknown login, and
                // both give an empty string instead of the login.
                Assert.Equal("", user.IsUserValid("user.a", "secret#1"));
                Assert.Equal("", user.IsUserValid("nobody", "Secret#1"));
            }
        }

        [Fact]
        public void ProfileRoleStatusRulesAndPrivilegesOfAUser()
        {
            using (UserBO user = new UserBO())
            {
                UserInfo info = null;
                user.ReadUserData("user.a", ref info);
                Assert.Equal("User A", info.USER_NME);
                Assert.Equal(10, info.COMPANY_ID);
                Assert.Equal("3", user.ReadUserRole("user.a"));
                // user.b has a null role, which reads back as -1.
                Assert.Equal("-1", user.ReadUserRole("user.b"));
                Assert.Equal("Y", user.GetUserActive("user.a"));
                // An unknown login gives an empty active flag.
                Assert.Equal("", user.GetUserActive("nobody"));

                BusinessRules rules = new BusinessRules();
                // Both reads fill the same BusinessRules object, RULES keyed by rule name and
                // PRIVILEGES as an array.
                user.ReadBusinessRules("user.a", ref rules);
                user.ReadPrivilages("user.a", ref rules);
                Assert.Equal("500000", rules.RULES["MAX_FINANCE"]);
                Assert.Equal(new[] { "PROPOSAL_EDIT" }, rules.PRIVILEGES);
            }
        }

        [Fact]
        public void DefaultDealerIsTheLowestIdOrMinusOne()
        {
            using (UserBO user = new UserBO())
            {
                // Dealers are linked in the order 42, 7, 19, so getting 7 shows the default
                // follows the lowest id, not insertion order.
                Assert.Equal(7, user.GetDefaultDealerID("user.a"));
                Assert.Equal(-1, user.GetDefaultDealerID("user.b"));
            }
        }

        [Fact]
        public void ForwardingGivesTheTeamLeadAndTheForwardUsersRole()
        {
            using (UserBO user = new UserBO())
            {
                Assert.Equal("user.b", user.ReadTLFromCriteriaId(5));
                string teamLead = null, role = null;
                // The team lead comes from criteria 5, which is user.b, while the role is 3,
                // user.a's role, since user.b's role would read as -1.
                user.ReadForwardedAppInfo("user.a", 5, ref teamLead, ref role);
                Assert.Equal("user.b", teamLead);
                Assert.Equal("3", role);
            }
        }

        [Fact]
        public void ApplicantImageComesWithTheApplicantsName()
        {
            // @p0 binds the byte array as the image value.
            DatabaseFixture.Execute(@"
                delete from applicant_image where application_number = 'IMG-1';
                delete from applicant_detail where application_number = 'IMG-1';
                insert into applicant_detail (application_number, identification_code, first_name_eng, last_name_eng) values ('IMG-1', 1, 'Li', 'Wei');
                insert into applicant_image values ('IMG-1', 1, 'I', @p0);", new byte[] { 1, 2, 3 });
            using (UserBO user = new UserBO())
            {
                byte[] image = null;
                string name = null;
                user.ReadImages("IMG-1", "I", 1, ref image, ref name);
                Assert.Equal(new byte[] { 1, 2, 3 }, image);
                // The name joins the first and last English names with a space.
                Assert.Equal("Li Wei", name);
            }
        }
    }
}
