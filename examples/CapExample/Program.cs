/*
 * Puts a fresh "demo" user straight into the database through Npgsql, then drives the
 * password-change, login, and role business objects against that row, and ends with two ID-card
 * checks. The card and date are the same in both checks, and only the gender differs. Each result
 * is printed to the console, so the run only shows outcomes and asserts nothing.
 */
using System;
using System.Configuration;
using Cap.Business.Components.ApplicationPortal;
using Cap.Business.Components.Common;
using Cap.Business.Components.User;
using Npgsql;

namespace CapExample
{
    /// <summary>
    /// Puts a user in, changes the password, checks the login and role, and validates an ID number.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // The connection string named "Cap" comes from the application config. The user's
            // history rows and the user row are deleted before the insert, so every run starts
            // from one user with an empty password text and a history size of 3.
            using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Cap"].ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(
                "delete from bp_sys_user_htr where workflow_login_nme = 'demo';" +
                "delete from bp_sys_user where workflow_login_nme = 'demo';" +
                "insert into bp_sys_user (workflow_login_nme, user_nme, workflow_password_txt, role_id, password_history_msr) values ('demo', 'Demo User', '', 2, 3)", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }

            using (ChangePasswordBO change = new ChangePasswordBO())
            {
                // The old password is "" because that is the password text the insert above
                // stored.
                Console.WriteLine("Change password: " + change.ChangePasswordProcess("demo", "Welcome#1", ""));
                // "guess" does not match the current password, and the tests expect "Invalid Old
                // Password" for that case.
                Console.WriteLine("Change again with a wrong old password: " + change.ChangePasswordProcess("demo", "Welcome#2", "guess"));
            }

            using (UserBO user = new UserBO())
            {
                // IsUserValid returns the login name on success, so comparing its result with
                // "demo" decides accepted or refused.
                Console.WriteLine("Login with the new password: " + (user.IsUserValid("demo", "Welcome#1") == "demo" ? "accepted" : "refused"));
                Console.WriteLine("Login with the old password: " + (user.IsUserValid("demo", "") == "demo" ? "accepted" : "refused"));
                Console.WriteLine("Role: " + user.ReadUserRole("demo"));
            }

            string card = "110105200506150049";
            Console.WriteLine("ID card " + card + " born 2005-06-15, female: " + IDCardRules.ValidateCardNumber(card, new DateTime(2005, 6, 15), "F", true));
            // Same card and birth date as the line above, with only the gender argument changed
            // from "F" to "M".
            Console.WriteLine("ID card " + card + " as a male: " + IDCardRules.ValidateCardNumber(card, new DateTime(2005, 6, 15), "M", true));
        }
    }
}
