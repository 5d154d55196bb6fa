/*
 * Seeds quotations, applications with statuses, vehicles, contracts, products, a dealer and point
 * scores under RPT keys. It then checks ReportsBO's dashboard counts, charts, point-score report
 * and print data for January 2031. Rows just outside the window, from another user or from company
 * 95 are seeded too, and the expected counts leave them out.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Components.Reports;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ReportsTests
    {
        /// <summary>
        /// To is midnight on 31 January, yet rows at 18:00 and 23:00 that day are expected to
        /// count, so the range covers the whole last day.
        /// </summary>
        private static readonly DateTime From = new DateTime(2031, 1, 1), To = new DateTime(2031, 1, 31);

        public ReportsTests()
        {
            DatabaseFixture.Execute(@"
                delete from quotation_header where quot_no like 'RPT%';
                insert into quotation_header values ('RPT-Q1', '2031-01-05', 'rep.a', 'RPT-1'), ('RPT-Q2', '2031-01-31 18:00', 'rep.a', null),
                    ('RPT-Q3', '2030-12-31', 'rep.a', null);
                delete from application where application_number like 'RPT%';
                insert into application (application_number, status_code, user_name, business_partner_id, company_id, inserted_dte, decision_dte) values
                    ('RPT-1', '01', 'rep.a', 9401, 94, '2031-01-02 08:00', '2031-01-02 10:00'), ('RPT-2', '03', 'rep.a', null, 94, '2031-01-03', '2031-01-03 04:00'),
                    ('RPT-3', '02', 'rep.a', null, 94, '2031-01-04', null), ('RPT-4', '08', 'rep.b', null, 94, '2031-01-05', null),
                    ('RPT-5', '14', 'rep.a', null, 94, '2031-01-06', null), ('RPT-6', '84', 'rep.a', null, 94, '2031-01-07', null),
                    ('RPT-7', '35', 'rep.a', null, 94, '2031-01-08', null), ('RPT-8', '36', 'rep.a', null, 94, '2031-01-31 23:00', null),
                    ('RPT-9', '01', 'rep.a', null, 94, '2030-12-31', null), ('RPT-10', '01', 'rep.a', null, 95, '2031-01-10', null);
                delete from vehicle_detail where application_number like 'RPT%';
                insert into vehicle_detail values ('RPT-1', 'RMK1', 'RMD1'), ('RPT-3', 'RMK1', 'RMD1'), ('RPT-4', 'RMK1', 'RMD2'), ('RPT-2', 'RMK2', 'RMD3');
                delete from contract_detail where application_number like 'RPT%';
                insert into contract_detail values ('RPT-1', 9401), ('RPT-2', 9402), ('RPT-3', 9402);
                delete from financial_product where financial_product_id in (9401, 9402);
                insert into financial_product values (9401, 'Lease', 'L'), (9402, 'Hire purchase', 'H');
                delete from business_partner where business_partner_id = 9401;
                insert into business_partner values (9401, 'Report Motors');
                delete from point_score where application_number like 'RPT%';
                insert into point_score (application_number, seq_no, model_type, auto_approve, br_status, ir_status) values
                    ('RPT-1', 1, '1', 'A', 'P', 'F'), ('RPT-1', 1, '2', null, null, null), ('RPT-1', 2, '1', 'R', 'R', 'R');");
        }

        [Fact]
        public void DashboardCountsQuotationsAndApplicationsByStatus()
        {
            using (ReportsBO reports = new ReportsBO())
            {
                // Starting at -1 shows that the ref outputs are overwritten.
                int total = -1, converted = -1;
                reports.QuotationCount("rep.a", From, To, ref total, ref converted);
                // Of rep.a's three quotations, RPT-Q3 falls in December 2030, leaving two; only
                // RPT-Q1 has an application number, giving one converted.
                Assert.Equal(new[] { 2, 1 }, new[] { total, converted });

                int approved = 0, declined = 0, pending = 0, draft = 0, revised = 0, payout = 0, earlyPayout = 0;
                reports.ApplicationCount("rep.a", 1, 94, "", From, To, ref approved, ref declined, ref pending, ref draft, ref revised, ref payout, ref earlyPayout);
                // Role 1 in company 94 keeps rep.a's seven January applications (RPT-1 to 3 and
                // RPT-5 to 8), and the counts sum to 7; RPT-4, RPT-9 and RPT-10 are left out.
                Assert.Equal(new[] { 2, 1, 0, 1, 1, 1, 1 }, new[] { approved, declined, pending, draft, revised, payout, earlyPayout });

                // Another role sees the whole company's applications; the make narrows them.
                reports.ApplicationCount("rep.a", 2, 94, "RMK1", From, To, ref approved, ref declined, ref pending, ref draft, ref revised, ref payout, ref earlyPayout);
                // RPT-1, RPT-3 and RPT-4 have make RMK1, spread one each over approved, declined
                // and pending.
                Assert.Equal(new[] { 1, 1, 1, 0, 0, 0, 0 }, new[] { approved, declined, pending, draft, revised, payout, earlyPayout });

                // The shorter overload takes no role or make and is expected to match the first
                // four role 1 counts.
                reports.ApplicationCount("rep.a", 94, From, To, ref approved, ref declined, ref pending, ref draft);
                Assert.Equal(new[] { 2, 1, 0, 1 }, new[] { approved, declined, pending, draft });
            }
        }

        [Fact]
        public void DashboardChartsGiveTurnaroundAndTopAssetsAndProducts()
        {
            using (ReportsBO reports = new ReportsBO())
            {
                // Only RPT-1 (2 hours) and RPT-2 (4 hours) have decision dates, so the average is
                // (2 + 4) / 2 = 3.
                Assert.Equal(3m, reports.AverageTurnAroundTime("rep.a", 94, From, To).DataSource.Tables["TurnAroundTime"].Rows[0]["turnaround_hours"]);

                // RMK1/RMD1 leads with RPT-1 and RPT-3, while the other two models have one each;
                // the limit of 1 keeps only the leader, whose count comes back as a long.
                DataRow asset = reports.TopSellingAssets("rep.a", 2, 94, From, To, 1).DataSource.Tables["TopSellingAssets"].Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "RMK1", "RMD1", 2L }, asset.ItemArray);

                DataTable products = reports.TopFinancialProduct("rep.a", 1, 94, From, To, 5).DataSource.Tables["TopFinancialProduct"];
                // Hire purchase 9402 covers RPT-2 and RPT-3 and ranks above Lease with RPT-1; a
                // limit of 5 still yields just these two rows.
                Assert.Equal(new object[] { 9402, "Hire purchase", 2L }, products.Rows[0].ItemArray);
                Assert.Equal(2, products.Rows.Count);
            }
        }

        [Fact]
        public void PointScoreReportDefaultsUndecidedModelsAndPrintDataJoinsTheDealer()
        {
            using (ReportsBO reports = new ReportsBO())
            {
                // Sequence 1 selects the first two point-score rows; RPT-1's sequence 2 row is not
                // expected.
                DataTable score = reports.ReadPointScoreData("RPT-1", 1, "", true).Tables["PointScore"];
                Assert.Equal(new object[] { "1", "A", "P", "F" }, score.Rows[0].ItemArray);
                // Model 2 has null decision columns, and each comes back as "D".
                Assert.Equal(new object[] { "2", "D", "D", "D" }, score.Rows[1].ItemArray);

                DataRow print = reports.GetApplicationPrintingData("RPT-1").DataSource.Tables["PrintingData"].Rows[0];
                // The dealer name comes from business_partner 9401, and the product description
                // from product 9401 in contract_detail.
                Assert.Equal("Report Motors", print["business_partner_nme"]);
                Assert.Equal("Lease", print["financial_product_dsc"]);
            }
        }
    }
}
