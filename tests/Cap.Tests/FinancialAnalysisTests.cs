/*
 * Integration tests for FinancialAnalysisBO against the shared test database. The constructor
 * clears every FAT- row from the tables the worksheet touches, and each test seeds its own FAT
 * application. Results are checked either on the DataSet the business object builds or by reading
 * saved rows back with plain SQL. The tests cover loading the worksheet and its sections, saving
 * decisions with request codes and running work time, saving sections, status validation and
 * lookups, and the overview tables with total exposure.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Components.FinancialAnalysis;
using CAP.Business.Contracts.FinancialAnalysis;
using Npgsql;
using Xunit;
using FA = Cap.Infrastructure.Entities.FinancialAnalysis.FinancialAnalysis;

namespace Cap.Tests
{
    [Collection("Database")]
    public class FinancialAnalysisTests
    {
        /// <summary>
        /// Every table a test here writes for a FAT application; a table left off this list keeps
        /// its FAT rows into the next run.
        /// </summary>
        private static readonly string[] Tables = { "application", "workflow_request", "financial_analysis", "approval_condition", "applicant_financials", "application_financialratios",
            "fa_cashflow", "fa_comments_history", "fa_payment_capacity", "fa_capacity_code", "fa_income_rental_detail", "fa_cashflow_comments", "fa_director",
            "fa_other_company_history", "fa_phonefax_verification", "fa_security_offer", "applicant_blacklist", "capexposure", "cmsexposure", "point_score",
            "applicant_type", "applicant_detail", "company_detail", "vehicle_detail", "contract_detail" };

        public FinancialAnalysisTests()
        {
            // Joins one delete per table into a single batch, removing rows from earlier runs
            // before each test.
            DatabaseFixture.Execute(string.Join(";", Tables.Select(t => "delete from " + t + " where application_number like 'FAT-%'")));
        }

        /// <summary>
        /// Runs a query on a fresh connection built from the "Cap" connection string and returns
        /// the first row's values in column order. The values come back as provider types, which is
        /// why the assertions compare with long and decimal values.
        /// </summary>
        private static object[] Row(string sql)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["Cap"].ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    reader.Read();
                    object[] values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    return values;
                }
            }
        }

        [Fact]
        public void WorksheetIsLoadedWithItsSectionsBlacklistAndExposure()
        {
            // Seeds one row per section, and two rows each under different modules or exposure
            // types for blacklist, CAP and CMS exposure, so a filtered read can be told apart from
            // an unfiltered one.
            DatabaseFixture.Execute(@"
                insert into financial_analysis values ('FAT-1', 'I', '07', null, 'Good payer');
                insert into approval_condition (application_number, condition_cde) values ('FAT-1', 'C01');
                insert into applicant_financials (application_number, request_type, identification_code, code, value) values ('FAT-1', 1, 1, 'INC', 5000);
                insert into application_financialratios (application_number, code) values ('FAT-1', 'DSR');
                insert into fa_cashflow (application_number, cashflow_cde) values ('FAT-1', 'IN');
                insert into fa_comments_history (application_number, comment_id) values ('FAT-1', 1);
                insert into fa_payment_capacity (application_number) values ('FAT-1');
                insert into fa_capacity_code values ('FAT-1', 'K1');
                insert into fa_income_rental_detail (application_number, line_nbr) values ('FAT-1', 1);
                insert into fa_cashflow_comments values ('FAT-1', 'Steady');
                insert into fa_director (application_number, director_nbr) values ('FAT-1', 1);
                insert into fa_other_company_history (application_number, line_nbr) values ('FAT-1', 1);
                insert into fa_phonefax_verification (application_number, line_nbr) values ('FAT-1', 1);
                insert into fa_security_offer (application_number, line_nbr) values ('FAT-1', 1);
                insert into applicant_blacklist (application_number, identification_code, line_nbr, search_module_ind) values ('FAT-1', 1, 1, 'P'), ('FAT-1', 1, 2, 'F');
                insert into capexposure (application_number, identification_code, line_nbr, exp_type_ind) values ('FAT-1', 1, 1, 'N'), ('FAT-1', 1, 2, 'A');
                insert into cmsexposure (application_number, identification_code, line_nbr, exp_type_ind) values ('FAT-1', 1, 1, 'N'), ('FAT-1', 1, 2, 'A');");
            using (FinancialAnalysisBO bo = new FinancialAnalysisBO())
            {
                FA fa = bo.Read("FAT-1");
                // Each section reader takes the application number and the worksheet, adds its
                // table to that worksheet and returns the same instance.
                Func<string, FA, FA>[] sections = { bo.ReadApprovalCondition, bo.ReadApplicantFinancials, bo.ReadApplicationFinancialRatios, bo.ReadCashflow, bo.ReadCommentsHistory,
                    bo.ReadPaymentCapacity, bo.ReadCapacityCodes, bo.ReadIncomeRentalDetail, bo.ReadCashflowComments, bo.ReadDirectorInformation, bo.ReadOtherCompanyHistory,
                    bo.ReadPhoneFaxVerification, bo.ReadSecurityOffer };
                foreach (Func<string, FA, FA> read in sections)
                {
                    Assert.Same(fa, read("FAT-1", fa));
                }
                // These readers take a module (P) or exposure type (N) and keep only the rows that
                // match.
                bo.ReadApplicantBlacklist("FAT-1", "P", fa);
                bo.ReadCAPExposure("FAT-1", "N", fa);
                bo.ReadCMSExposure("FAT-1", "N", fa);

                Assert.Equal("07", fa.DataSource.Tables["Financial_Analysis"].Rows[0]["RECOMMENDATION_STATUS"]);
                // One table for the worksheet, each section and each exposure kind, each holding
                // only the rows of the module or exposure type asked for.
                Assert.Equal(17, fa.DataSource.Tables.Count);
                Assert.All(fa.DataSource.Tables.Cast<DataTable>(), table => Assert.Equal(1, table.Rows.Count));
                Assert.Equal(1, fa.DataSource.Tables["CAPEXPOSURE"].Rows[0]["LINE_NBR"]);
            }
        }

        [Fact]
        public void DecisionIsSavedWithRequestCodesUserAndRunningWorkTime()
        {
            // FAT-2 starts with 300 minutes of work time and two requests; FAT-3 has no work time
            // yet.
            DatabaseFixture.Execute(@"
                insert into application (application_number, work_time) values ('FAT-2', 300), ('FAT-3', null);
                insert into workflow_request (request_id, application_number) values (9201, 'FAT-2'), (9202, 'FAT-2'), (9203, 'FAT-3');");
            // Read back in this order: work time, recommendation code, recommending user, then
            // req_sts_cde.
            const string Decision = "select work_time, rcmd_sts_cde, rcmd_user, req_sts_cde from application where application_number = ";
            using (FinancialAnalysisBO bo = new FinancialAnalysisBO())
            {
                FA fa = bo.Read("FAT-2");
                DataTable worksheet = fa.DataSource.Tables["Financial_Analysis"];
                // The row leaves the application number empty because Insert is given it
                // separately; the recommendation is 07 and nothing is approved.
                worksheet.Rows.Add(null, "I", "07", null, null);
                // Insert adds 120 minutes, so 300 + 120 = 420 is stored on the application. The
                // request records that same running total rather than the 120 just spent.
                Assert.True(bo.Insert(fa, "FAT-2", 9201, "lead", "fa.rec", 120));
                // Approve Recommended (application code 07) is request code 09.
                Assert.Equal(new object[] { 420L, "09", "fa.rec", DBNull.Value }, Row(Decision + "'FAT-2'"));
                Assert.Equal(new object[] { "fa.rec", 420L }, Row("select processed_by, time_spent from workflow_request where request_id = 9201"));

                // Without a revised recommendation only the approval (01) is recorded.
                worksheet.Rows[0]["RECOMMENDATION_STATUS"] = "10";
                worksheet.Rows[0]["APPROVED_STATUS"] = "01";
                // With the last flag false, 60 more minutes give 420 + 60 = 480 and approval 01 is
                // stored. The recommendation code and user stay 09 and fa.rec, although the
                // worksheet now holds 10.
                Assert.True(bo.Update(fa, "FAT-2", 9202, "lead", "fa.appr", 60, false));
                Assert.Equal(new object[] { 480L, "09", "fa.rec", "01" }, Row(Decision + "'FAT-2'"));
                Assert.Equal(new object[] { "10", "01" }, Row("select recommendation_status, approved_status from financial_analysis where application_number = 'FAT-2'"));
                // With the flag true and zero minutes, the work time stays 480, and 10 replaces
                // the recommendation with fa.appr as the recommending user.
                Assert.True(bo.Update(fa, "FAT-2", 9202, "lead", "fa.appr", 0, true));
                Assert.Equal(new object[] { 480L, "10", "fa.appr", "01" }, Row(Decision + "'FAT-2'"));

                // The contract form stamps every list and records the changed recommendation.
                FinancialAnalysisEntity entity = new FinancialAnalysisEntity();
                entity.Financial_Analysis.Add(new Financial_Analysis { FA_TYPE = "C", RECOMMENDATION_STATUS = "69", APPROVED_STATUS = "" });
                entity.APPROVAL_CONDITION.Add(new APPROVAL_CONDITION { CONDITION_CDE = "C02", CONDITION_STATUS = "O" });
                // The application has no work time yet, so 30 minutes leave it at 30.
                // Recommendation 69 is stored as given, and the empty approval leaves req_sts_cde
                // null.
                Assert.True(bo.InsertGEN(entity, "FAT-3", 9203, "lead", "fa.gen", 30, "", "", "06"));
                Assert.Equal(new object[] { 30L, "69", "fa.gen", DBNull.Value }, Row(Decision + "'FAT-3'"));
                Assert.Equal(new object[] { "C", "69" }, Row("select fa_type, recommendation_status from financial_analysis where application_number = 'FAT-3'"));
                Assert.Equal("O", Row("select condition_status from approval_condition where application_number = 'FAT-3' and condition_cde = 'C02'")[0]);
            }
        }

        [Fact]
        public void WorksheetAndSectionsAreSaved()
        {
            using (FinancialAnalysisBO bo = new FinancialAnalysisBO())
            {
                // Nothing is seeded for FAT-4, so Read and the section readers supply empty tables
                // with the columns the rows below need.
                FA fa = bo.Read("FAT-4");
                bo.ReadCashflow("FAT-4", fa);
                bo.ReadPaymentCapacity("FAT-4", fa);
                bo.ReadCapacityCodes("FAT-4", fa);
                bo.ReadApplicantFinancials("FAT-4", fa);
                bo.ReadApprovalCondition("FAT-4", fa);
                DataTableCollection tables = fa.DataSource.Tables;
                tables["Financial_Analysis"].Rows.Add("FAT-4", "I", null, null, "First");
                tables["FA_CASHFLOW"].Rows.Add("FAT-4", "IN", 100m);
                bo.Insert(fa);

                tables["Financial_Analysis"].Rows[0]["COMMENTS"] = "Second";
                tables["FA_CASHFLOW"].Rows[0]["AMOUNT"] = 150m;
                tables["FA_CASHFLOW"].Rows.Add("FAT-4", "OUT", 40m);
                bo.Update(fa);
                // Rows[1] is the OUT row added before Update; once UpdateCashflow runs, the count
                // below shows one cashflow row left in the database.
                tables["FA_CASHFLOW"].Rows[1].Delete();
                bo.UpdateCashflow(fa);
                tables["FA_PAYMENT_CAPACITY"].Rows.Add("FAT-4", 9000m, 3000m, 2000m);
                tables["FA_CAPACITY_CODE"].Rows.Add("FAT-4", "K2");
                bo.UpdateCapacity(fa);
                tables["Applicant_Financials"].Rows.Add("FAT-4", 1, 1m, "B", "INC", 7000m);
                bo.UpdateApplicantFinancials(fa);
                tables["APPROVAL_CONDITION"].Rows.Add("FAT-4", "C03", null, "O", "fa.appr", null);
                bo.UpdateApprovalCondition(fa);
            }
            // Each table holds one FAT-4 row, so the cross join yields a single row; 2000 is the
            // payment capacity row's installment_amt.
            Assert.Equal(new object[] { "Second", 150m, 1L, 2000m, "K2", 7000m, "O" }, Row(@"select f.comments, c.amount, (select count(*) from fa_cashflow where application_number = 'FAT-4'), p.installment_amt, k.capacity_cde, a.value, d.condition_status
                from financial_analysis f, fa_cashflow c, fa_payment_capacity p, fa_capacity_code k, applicant_financials a, approval_condition d
                where f.application_number = 'FAT-4' and c.application_number = 'FAT-4' and p.application_number = 'FAT-4' and k.application_number = 'FAT-4' and a.application_number = 'FAT-4' and d.application_number = 'FAT-4'"));
        }

        [Fact]
        public void StatusChangesAreValidatedAndStatusesListsAndEnumsAreRead()
        {
            // FAT-5 is an individual (I) worksheet whose application was recommended by fa.rec.
            DatabaseFixture.Execute(@"
                insert into application (application_number, rcmd_user) values ('FAT-5', 'fa.rec');
                insert into financial_analysis (application_number, fa_type) values ('FAT-5', 'I');");
            using (FinancialAnalysisBO bo = new FinancialAnalysisBO())
            {
                // Return codes: 0 when valid, and also when both codes are empty; 1 for a bad
                // recommendation code, 2 for a bad approval code, 3 for a type that differs from
                // the stored FA type.
                Assert.Equal(0, bo.ValidateINS("FAT-5", "07", "01", "I"));
                Assert.Equal(0, bo.ValidateINS("FAT-5", "", "", "I"));
                // 01 is an approval, not a recommendation; 07 the reverse; FAT-5 is an individual's.
                Assert.Equal(1, bo.ValidateINS("FAT-5", "01", "", "I"));
                Assert.Equal(2, bo.ValidateINS("FAT-5", "07", "07", "I"));
                Assert.Equal(3, bo.ValidateINS("FAT-5", "07", "01", "C"));

                // Gives 1 when the user passed in is the application's recommending user, and 0
                // for anyone else.
                Assert.Equal(1, bo.GetSingleDecisionConditionStatus("FAT-5", "fa.rec"));
                Assert.Equal(0, bo.GetSingleDecisionConditionStatus("FAT-5", "fa.appr"));
                // Maps a request code back to its application code, the reverse of the 07-to-09
                // step seen when saving; an unknown code gives an empty string.
                Assert.Equal("07", bo.GetApplicationStatusCode("09"));
                Assert.Equal("", bo.GetApplicationStatusCode("999"));

                FA fa = bo.Read("FAT-5");
                // Adds an FA_STATUS table holding the codes for the named column, in code order.
                bo.GetStatus("APPROVED_STATUS", ref fa);
                Assert.Equal(new[] { "01", "02", "03", "80" }, fa.DataSource.Tables["FA_STATUS"].Rows.Cast<DataRow>().Select(r => (string)r["request_status_code"]));

                // These tests seed no lookup or enum rows, so the counts depend on reference data
                // already in the test database.
                DataSet ddls = bo.GetAllDDLs().DataSource;
                Assert.Equal(new[] { 3, 3 }, new[] { ddls.Tables["CONDITION_CODES"].Rows.Count, ddls.Tables["REASON_CODES"].Rows.Count });
                Assert.Equal(2, bo.GetAllEnums().DataSource.Tables["FA_ENUM"].Select("ENUM_TYPE = 'FA_TYPE'").Length);
            }
        }

        [Fact]
        public void OverviewTablesAndTotalExposureAreRead()
        {
            // FAT-6 has an individual main applicant and a company, three comments of different
            // types, and three exposure lines, two of them marked exposed.
            DatabaseFixture.Execute(@"
                insert into application (application_number, status_code) values ('FAT-6', '06');
                insert into financial_analysis values ('FAT-6', 'I', '07', '01', null);
                insert into point_score (application_number, seq_no, model_type, auto_approve) values ('FAT-6', 1, 'M1', 'Y');
                insert into applicant_type (application_number, identification_code, applicant_type, main_applicant) values ('FAT-6', 1, 'I', 'Y'), ('FAT-6', 2, 'C', null);
                insert into applicant_detail (application_number, identification_code, first_name_eng, last_name_eng, id_card_nbr) values ('FAT-6', 1, 'Ann', 'Lee', 'ID-FAT-6');
                insert into company_detail (application_number, identification_code, regestration_no, company_name_eng) values ('FAT-6', 2, 'REG-FAT-6', 'Lee Trading');
                insert into vehicle_detail values ('FAT-6', 'MK', 'MD');
                insert into contract_detail (application_number, financed_amount) values ('FAT-6', 80000);
                insert into fa_comments_history (application_number, comment_id, comment_type, comments) values ('FAT-6', 1, 'PV', 'Phone ok'), ('FAT-6', 2, 'CR', 'Credit'), ('FAT-6', 3, 'FI', 'Site ok');
                insert into capexposure (application_number, identification_code, line_nbr, is_exposed_ind, net_financed_amt) values
                    ('FAT-6', 1, 1, 'T', 1000), ('FAT-6', 1, 2, 'T', 2500), ('FAT-6', 2, 1, 'F', 9000);");
            using (FinancialAnalysisBO bo = new FinancialAnalysisBO())
            {
                Assert.Equal("Y", bo.ReadPointScoreDataFA("FAT-6").Rows[0]["auto_approve"]);
                DataRow basic = bo.GetFABasicInfoDesc("FAT-6").Rows[0];
                // Status 06, recommendation 07 and approval 01 come back as their descriptions.
                Assert.Equal(new object[] { "In Process", "Approve Recommended", "Approved" }, new[] { basic["status_dsc"], basic["recommendation_dsc"], basic["approved_dsc"] });
                DataTable applicants = bo.ReadFAIndividualCompanyAppInfo("FAT-6");
                // An individual's name joins the first and last English names; a company's name
                // and ID come from its English company name and registration number.
                Assert.Equal(new object[] { "Ann Lee", "ID-FAT-6", "Lee Trading", "REG-FAT-6" }, new[] { applicants.Rows[0]["applicant_nme"], applicants.Rows[0]["id_nbr"],
                    applicants.Rows[1]["applicant_nme"], applicants.Rows[1]["id_nbr"] });
                DataRow asset = bo.ReadFA_AssetInfo("FAT-6").Rows[0];
                Assert.Equal(new object[] { "MK", 80000m }, new[] { asset["asset_make_cde"], asset["financed_amount"] });
                // Only the PV and FI comments are returned, in comment order, so the CR comment is
                // left out.
                Assert.Equal(new[] { "Phone ok", "Site ok" }, bo.ReadFA_PVFIComments("FAT-6").Rows.Cast<DataRow>().Select(r => (string)r["comments"]));
                // Only the lines marked T are summed: 1000 + 2500 = 3500. The 9000 line is marked
                // F and belongs to applicant 2.
                Assert.Equal(3500m, bo.getTotalExposure("FAT-6"));
            }
        }
    }
}
