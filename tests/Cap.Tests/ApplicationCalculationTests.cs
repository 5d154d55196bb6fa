/*
 * Tests ApplicationCalculation against a dealer, product, and rental chart, all with id 1601.
 * Contracts are inserted through Contract, and ExecuteCalculation is run on their application. The
 * saved result is read back through ProposalBO and compared with an annuity installment worked out
 * independently by Installment. One test covers variable-rate recalculation and its rerun. The
 * other covers each refusal code the calculation returns.
 */
using System;
using Cap.Business.Components.Proposal;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Infrastructure.Entities.TypedDataSets.Proposal;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ApplicationCalculationTests
    {
        /// <summary>
        /// Seeding runs before every test, and the inserts ignore conflicts, so it is harmless when
        /// the rows already exist.
        /// </summary>
        public ApplicationCalculationTests()
        {
            Seed();
        }

        /// <summary>
        /// The dealer, product and chart of the rental tests, in before the cache first reads them:
        /// terms 12..60, financed amount 10000..500000 and at most 80 % of the asset cost, 2 %
        /// commission; chart 1601 (36 months): installments 1-12 repay 40 % with 1-3 free, 13-36
        /// repay 60 %.
        /// </summary>
        internal static void Seed()
        {
            // Both rental_chart_detail rows belong to chart 1601 and together cover installments 1
            // to 36. The nulls in the second row mean no free installments there.
            DatabaseFixture.Execute("insert into business_partner (business_partner_id, business_partner_nme, legal_status_cde) values (1601, 'Rental Motors', 'C') on conflict do nothing;"
                + " insert into financial_product (financial_product_id, financial_product_dsc, fp_group_id, min_finance_amt, max_finance_amt, zero_interestrte_ind, min_terms, max_terms, max_financed_pct, commission_typ, commission_pct, subsidy_rte)"
                + " values (1601, 'Rental lease', 1601, 10000, 500000, 'F', 12, 60, 80, 'P', 2, 0) on conflict do nothing;"
                + " insert into rental_chart values (1601, 1601, 36, 'Three months free') on conflict do nothing;"
                + " insert into rental_chart_detail values (1601, 1, 1, 12, 40, 1, 3), (1601, 2, 13, 36, 60, null, null) on conflict do nothing");
        }

        /// <summary>
        /// A contract of 100000 on an asset of 150000 under product 1601, of an application of dealer 1601.
        /// </summary>
        internal static void Contract(string application, int id, string rateType, decimal pbocRate, decimal rate, string frequency, string mode, decimal rv, int terms, string structured, object chart)
        {
            // The application insert ignores conflicts so several contracts can share one
            // application. Arguments bind in order to @p0 through @p10, and a null chart stores a
            // null chart_id.
            DatabaseFixture.Execute("insert into application (application_number, business_partner_id) values (@p0, 1601) on conflict do nothing;"
                + " insert into contract_detail (application_number, identification_code, product_group, product_type, terms, financed_amount, asset_cost_amt, fix_variable_typ, pboc_rte, interest_rate, payment_frequency, rental_mode, rv_amt, structured_ind, chart_id)"
                + " values (@p0, @p1, 1601, 1601, @p2, 100000, 150000, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                application, id, terms, rateType, pbocRate, rate, frequency, mode, rv, structured, chart);
        }

        /// <summary>
        /// ReadApplicationCalculationParam needs a dealer id by ref. Its value is not used here.
        /// </summary>
        internal static VehicleEntity Read(string application)
        {
            decimal dealerId = 0;
            return new ProposalBO().ReadApplicationCalculationParam(application, ref dealerId);
        }

        internal static CONTRACT_DETAILRow Row(VehicleEntity vehicle, int id)
        {
            // Select returns rows in no guaranteed order but there is one row per code. Indexing
            // [0] throws if the contract is missing.
            return (CONTRACT_DETAILRow)vehicle.ContractDetail.Select("IDENTIFICATION_CODE = " + id)[0];
        }

        /// <summary>
        /// The annuity installment of nfa with a residual value rv at period rate i over n periods.
        /// </summary>
        private static decimal Installment(double nfa, double rv, double i, int n, bool advance)
        {
            // v is the discount factor over n periods. The residual value is discounted by v
            // before being spread as an annuity, and advance payments are divided by one more
            // period of interest. Example: 100000 at 0.0675/12 = 0.005625 over 36 arrears periods
            // gives v ≈ 0.81715 and 562.5 / 0.18285 ≈ 3076.3.
            double v = Math.Pow(1 + i, -n);
            return Math.Round((decimal)((nfa - rv * v) * i / (1 - v) / (advance ? 1 + i : 1)), 2);
        }

        [Fact]
        public void VariableRateContractsAreRecalculatedAfterABenchmarkChange()
        {
            // Contracts 1 and 2 are variable-rate and contract 3 is fixed-rate, all starting at 4
            // % benchmark and 6 % rate. Contract 2 is quarterly in advance with a residual of
            // 20000.
            Contract("AC16-1", 1, "V", 4m, 6m, "M", "ARR", 0m, 36, "F", null);
            Contract("AC16-1", 2, "V", 4m, 6m, "Q", "ADV", 20000m, 36, "F", null);
            Contract("AC16-1", 3, "F", 4m, 6m, "M", "ARR", 0m, 36, "F", null);
            ApplicationCalculation calculation = new ApplicationCalculation();
            // The second argument 0 is passed as in the refusal test, where -1 gives a different
            // outcome.
            Assert.Equal("InteresetRateChange", calculation.ExecuteCalculation("AC16-1", 0));

            VehicleEntity saved = Read("AC16-1");
            CONTRACT_DETAILRow monthly = Row(saved, 1);
            decimal installment = Installment(100000, 0, 0.0675 / 12, 36, false);
            // The benchmark goes from 4 to 4.75 and the rate from 6 to 6.75, so the 2-point margin
            // over the benchmark is kept.
            Assert.Equal(4.75m, monthly.PBOC_RTE);
            Assert.Equal(6.75m, monthly.INTEREST_RATE);
            Assert.Equal(installment, (decimal)monthly["RENTAL_AMT"]);
            // Term charges are all installments minus the 100000 financed. At about 3076.3 per
            // month that is roughly 10747.
            Assert.Equal(36 * installment - 100000, monthly.TOTAL_TERM_CHARGES);
            // 2 % commission from product 1601 on 100000 financed.
            Assert.Equal(2000m, monthly.COMMISSION_AMT);
            // 36 months paid quarterly are 12 periods at 0.0675/4, paid in advance with 20000
            // residual.
            Assert.Equal(Installment(100000, 20000, 0.0675 / 4, 12, true), (decimal)Row(saved, 2)["RENTAL_AMT"]);
            // The fixed-rate contract keeps its 6 %.
            Assert.Equal(6m, Row(saved, 3).INTEREST_RATE);
            // 36 monthly schedule rows of contract 1 match its installment, and contract 2 has 12
            // quarterly rows, giving 48. Contract 3's installment at 6 % differs, so its rows are
            // not counted.
            Assert.Equal(36 + 12, saved.PMSRentalDetail.Select("RENTAL_AMT = " + installment + " or IDENTIFICATION_CODE = 2").Length);

            // Rerunning after the rates were already moved returns an empty result, so a second
            // call changes nothing further.
            Assert.Equal("", calculation.ExecuteCalculation("AC16-1", 0));
        }

        [Fact]
        public void ARefusingStepGivesItsCode()
        {
            // Each application differs from a passing contract in one way. AC16-2 has 72 terms,
            // above the product maximum of 60. AC16-3 has the benchmark above the rate. AC16-6 has
            // 37 quarterly terms. AC16-7 is structured on 48 terms against the 36-month chart
            // 1601.
            Contract("AC16-2", 1, "V", 4m, 6m, "M", "ARR", 0m, 72, "F", null);
            Contract("AC16-3", 1, "V", 9m, 3m, "M", "ARR", 0m, 36, "F", null);
            Contract("AC16-4", 1, "V", 4m, 6m, "M", "ARR", 0m, 36, "F", null);
            Contract("AC16-5", 1, "V", 4m, 6m, "M", "ARR", 0m, 36, "F", null);
            Contract("AC16-6", 1, "V", 4m, 6m, "Q", "ARR", 0m, 37, "F", null);
            Contract("AC16-7", 1, "V", 4m, 6m, "M", "ARR", 0m, 48, "T", 1601);
            // AC16-4 finances 600000, over the 500000 maximum. AC16-5 finances 100000 of 110000,
            // about 91 %, over the 80 % limit.
            DatabaseFixture.Execute("update contract_detail set financed_amount = 600000, asset_cost_amt = 1000000 where application_number = 'AC16-4';"
                + " update contract_detail set asset_cost_amt = 110000 where application_number = 'AC16-5'");
            ApplicationCalculation calculation = new ApplicationCalculation();

            Assert.Equal("_InvalidTerms", calculation.ExecuteCalculation("AC16-2", 0));
            // With -1 instead of 0, the same 72-term application no longer stops at the terms code
            // and ends with the rate-change code.
            Assert.Equal("InteresetRateChange", calculation.ExecuteCalculation("AC16-2", -1));
            Assert.Equal("_InvalidNFA", calculation.ExecuteCalculation("AC16-3", 0));
            Assert.Equal(new[] { "_InvalidFinancedAmt", "_InvalidFinancedAmtPct", "_InvalidTerms", "_CompoundInterestChartNotFound" },
                new[] { calculation.ExecuteCalculation("AC16-4", 0), calculation.ExecuteCalculation("AC16-5", 0), calculation.ExecuteCalculation("AC16-6", 0), calculation.ExecuteCalculation("AC16-7", 0) });
        }
    }
}
