/*
 * Runs one round trip through ApplicantFinancialsBO. It seeds an application with one main
 * applicant, reads the applicant entity, then inserts and updates financial rows and detail fields
 * through it. Ratio rows are saved twice, first as added rows and then as a mix of changed and
 * added rows. A fresh Read checks what reached the database, and the application's user name is
 * looked up through its login.
 */
using System.Data;
using Cap.Business.Components.ApplicantFinancials;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Infrastructure.Entities.TypedDataSets.Proposal;
using Xunit;

namespace Cap.Tests
{
    /// <summary>
    /// xUnit does not run tests of the same collection in parallel, so tests sharing the database
    /// do not overlap.
    /// </summary>
    [Collection("Database")]
    public class ApplicantFinancialsTests
    {
        [Fact]
        public void ApplicantsFinancialsAndRatiosAreReadInsertedAndUpdated()
        {
            // Rows for AF-1 are deleted first so reruns start clean. The bp_sys_user insert uses
            // "on conflict do nothing" so an existing af.user row is kept instead of failing.
            DatabaseFixture.Execute(@"
                delete from application where application_number = 'AF-1';
                delete from applicant_type where application_number = 'AF-1';
                delete from applicant_detail where application_number = 'AF-1';
                delete from applicant_financials where application_number = 'AF-1';
                delete from application_financialratios where application_number = 'AF-1';
                insert into bp_sys_user (workflow_login_nme, user_nme) values ('af.user', 'Fin User') on conflict do nothing;
                insert into application (application_number, user_name) values ('AF-1', 'af.user');
                insert into applicant_type (application_number, identification_code, applicant_type, main_applicant) values ('AF-1', 1, 'I', 'Y');
                insert into applicant_detail (application_number, identification_code, first_name_eng) values ('AF-1', 1, 'Fin');");
            using (ApplicantFinancialsBO bo = new ApplicantFinancialsBO())
            {
                ApplicantEntity applicant = bo.Read("AF-1");
                Assert.Equal("Y", ((APPLICANT_TYPERow)applicant.ApplicantType.Rows[0]).MAIN_APPLICANT);
                DataTable financials = applicant.DataSource.Tables["Applicant_Financials"];
                // Values are taken in the table's column order: application number, identification
                // code, then the remaining financial columns ending with a VALUE of 5000.
                financials.Rows.Add("AF-1", 1, 1m, "B", "INC01", 5000m);
                bo.Insert(applicant);
                ((Applicant_FinancialsRow)financials.Rows[0]).VALUE = 6000m;
                ((APPLICANT_DETAILRow)applicant.ApplicantDetail.Rows[0]).BLACKLIST_IND = "F";
                // A single Update carries both the changed financial VALUE (6000) and the changed
                // BLACKLIST_IND.
                bo.Update(applicant);

                // Added ratio rows are inserted, changed ones updated.
                APPLICATION_FINANCIALRATIOSDataTable ratios = (APPLICATION_FINANCIALRATIOSDataTable)applicant.DataSource.Tables["APPLICATION_FINANCIALRATIOS"];
                // The row from Ratio is attached to the table only here, so it is an added row for
                // the next save.
                ratios.AddAPPLICATION_FINANCIALRATIOSRow(Ratio(ratios, "DSR", 0.4));
                bo.UpdateApplicationFinancialRatios(applicant);
                ((APPLICATION_FINANCIALRATIOSRow)ratios.Rows[0]).Eval_Result = 0.5;
                ratios.AddAPPLICATION_FINANCIALRATIOSRow(Ratio(ratios, "LTV", 0.8));
                // This second save sees DSR as modified (0.5) and LTV as added (0.8), so both
                // paths run in one call.
                bo.UpdateApplicationFinancialRatios(applicant);

                ApplicantEntity again = bo.Read("AF-1");
                Assert.Equal(6000m, again.DataSource.Tables["Applicant_Financials"].Rows[0]["VALUE"]);
                Assert.Equal("F", ((APPLICANT_DETAILRow)again.ApplicantDetail.Rows[0]).BLACKLIST_IND);
                DataTable saved = again.DataSource.Tables["APPLICATION_FINANCIALRATIOS"];
                // Rows are found by CODE so the check does not depend on the order the ratios come
                // back in.
                Assert.Equal(new object[] { 0.5, 0.8 }, new[] { saved.Select("CODE = 'DSR'")[0]["Eval_Result"], saved.Select("CODE = 'LTV'")[0]["Eval_Result"] });

                // The application row stores the login 'af.user', and getUserName returns the
                // matching bp_sys_user name.
                Assert.Equal("Fin User", bo.getUserName("AF-1").Rows[0]["user_nme"]);
            }
        }

        /// <summary>
        /// Builds a detached active ratio row for AF-1. The caller must add it to the table before
        /// any save sees it.
        /// </summary>
        private static APPLICATION_FINANCIALRATIOSRow Ratio(APPLICATION_FINANCIALRATIOSDataTable ratios, string code, double result)
        {
            APPLICATION_FINANCIALRATIOSRow row = ratios.NewAPPLICATION_FINANCIALRATIOSRow();
            row.APPLICATION_NUMBER = "AF-1";
            row.CODE = code;
            row.Active_ind = "T";
            row.Eval_Result = result;
            return row;
        }
    }
}
