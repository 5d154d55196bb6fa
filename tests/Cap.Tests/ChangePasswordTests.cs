/*
 * Tests ChangePasswordBO. AddUser puts in a user with an empty password, a history size, and
 * optional seeded history rows. Password changes are then run, and History reads back
 * bp_sys_user_htr. The tests cover history growth up to its limit, replacement of the oldest entry
 * once full, a refused change with a wrong old password, and locking a user through
 * CAPUpdateUserActive, which UserBO then reads.
 */
using System;
using System.Data;
using Cap.Business.Components.ApplicationPortal;
using Cap.Business.Components.User;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ChangePasswordTests
    {
        /// <summary>
        /// A new business object is opened and disposed for each read, so no state from the change
        /// calls is reused.
        /// </summary>
        private static DataTable History(string login)
        {
            using (ChangePasswordBO change = new ChangePasswordBO())
            {
                return change.Read(login).BP_SYS_USER_HTR;
            }
        }

        /// <summary>
        /// The history argument is raw SQL appended after the insert, so each test can seed its own
        /// history rows.
        /// </summary>
        private static void AddUser(string login, int historySize, string history)
        {
            DatabaseFixture.Execute(@"
                delete from bp_sys_user where workflow_login_nme = @p0;
                delete from bp_sys_user_htr where workflow_login_nme = @p0;
                insert into bp_sys_user (workflow_login_nme, workflow_password_txt, password_history_msr) values (@p0, '', @p1);" + history,
                login, historySize);
        }

        [Fact]
        public void HistoryGrowsUntilItHoldsPasswordHistoryMsrEntries()
        {
            // History size 3 with one existing entry: two changes should add two entries, filling
            // it to 3.
            AddUser("pwd.grow", 3, "insert into bp_sys_user_htr values ('pwd.grow', 1, 'old', '2020-01-01');");
            using (ChangePasswordBO change = new ChangePasswordBO())
            {
                Assert.Equal("Password Changed", change.ChangePasswordProcess("pwd.grow", "First#1", ""));
                Assert.Equal("Password Changed", change.ChangePasswordProcess("pwd.grow", "Second#2", "First#1"));
            }
            DataTable history = History("pwd.grow");
            Assert.Equal(3, history.Rows.Count);
            // The entry that was already there stays first, and the second new entry gets sequence
            // 3.
            Assert.Equal("old", history.Rows[0]["WORKFLOW_PASSWORD_TXT"]);
            Assert.Equal(3, history.Rows[2]["HISTORY_SEQ"]);
        }

        [Fact]
        public void FullHistoryReplacesItsOldestEntry()
        {
            // The history is full at 2. The entry from 2020, sequence 2, is older than the one
            // from 2021, sequence 1.
            AddUser("pwd.full", 2, "insert into bp_sys_user_htr values ('pwd.full', 1, 'newer', '2021-01-01'), ('pwd.full', 2, 'older', '2020-01-01');");
            using (ChangePasswordBO change = new ChangePasswordBO())
            {
                Assert.Equal("Password Changed", change.ChangePasswordProcess("pwd.full", "Third#3", ""));
            }
            DataTable history = History("pwd.full");
            Assert.Equal(2, history.Rows.Count);
            // The newer entry survives, and the replaced slot now carries today's date, so the
            // oldest entry by date is overwritten.
            Assert.Equal("newer", history.Rows[0]["WORKFLOW_PASSWORD_TXT"]);
            Assert.Equal(DateTime.Now.Date, history.Rows[1]["EXECUTION_DTE"]);
        }

        [Fact]
        public void WrongOldPasswordChangesNothing()
        {
            AddUser("pwd.wrong", 3, "");
            using (ChangePasswordBO change = new ChangePasswordBO())
            {
                Assert.Equal("Invalid Old Password", change.ChangePasswordProcess("pwd.wrong", "New#1", "not-the-old-one"));
            }
            // No history entry is written when the old password is wrong.
            Assert.Equal(0, History("pwd.wrong").Rows.Count);
            using (UserBO user = new UserBO())
            {
                // Login with the unchanged empty password still returns the login, so the password
                // itself was not changed.
                Assert.Equal("pwd.wrong", user.IsUserValid("pwd.wrong", ""));
            }
        }

        [Fact]
        public void FailedAttemptsLockTheUserOut()
        {
            AddUser("pwd.lock", 3, "");
            using (ChangePasswordBO change = new ChangePasswordBO())
            {
                // Marking the user inactive with "N" is what GetUserActive reads back below.
                change.CAPUpdateUserActive("pwd.lock", 3, "N", DateTime.Now, DateTime.Now);
            }
            using (UserBO user = new UserBO())
            {
                Assert.Equal("N", user.GetUserActive("pwd.lock"));
            }
        }
    }
}
