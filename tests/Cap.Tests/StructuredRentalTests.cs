/*
 * Checks structured rental plans against the database. A contract tied to chart 1601 gets a
 * 36-installment schedule in bands and a recalculated rate, and a contract without a chart is
 * refused with no schedule. The chart and its two steps also read back as stored, and shared data
 * is reseeded before each test.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Components.Proposal;
using Cap.Business.Components.StructuredRental;
using Cap.Infrastructure.Entities.Proposal;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class StructuredRentalTests
    {
        public StructuredRentalTests()
        {
            ApplicationCalculationTests.Seed();
        }

        [Fact]
        public void StructuredContractGetsItsBandInstallmentsAndTheirRate()
        {
            ApplicationCalculationTests.Contract("SR16-1", 1, "V", 4m, 6m, "M", "ARR", 0m, 36, "T", 1601);
            ApplicationCalculationTests.Contract("SR16-2", 1, "V", 4m, 6m, "M", "ARR", 0m, 36, "T", null);
            ApplicationCalculation calculation = new ApplicationCalculation();
            Assert.Equal("InteresetRateChange", calculation.ExecuteCalculation("SR16-1", 0));

            VehicleEntity saved = ApplicationCalculationTests.Read("SR16-1");
            // Sorting by INSTALLMENT_NO makes rentals[t - 1] the installment t that the discount
            // sum below uses.
            decimal[] rentals = saved.PMSRentalDetail.Select("", "INSTALLMENT_NO").Select(r => (decimal)r["RENTAL_AMT"]).ToArray();
            Assert.Equal(36, rentals.Length);
            // Installments 1 to 3 are zero, 4 to 12 share one amount and 13 to 36 share another.
            Assert.Equal(new[] { 0m, 0m, 0m }, rentals.Take(3));
            Assert.Single(rentals.Skip(3).Take(9).Distinct());
            Assert.Single(rentals.Skip(12).Distinct());
            // The rate written back discounts the bands to the financed amount, 40 % of it in the first.
            double i = (double)ApplicationCalculationTests.Row(saved, 1).INTEREST_RATE / 1200;
            // Dividing the annual percentage by 1200 gives the monthly rate, so 6.75 gives i =
            // 0.005625.
            Assert.Equal(6.75, i * 1200, 2);
            // Sums installments first to first + count - 1, each discounted t months at the
            // monthly rate i.
            Func<int, int, double> value = (first, count) => Enumerable.Range(first, count).Sum(t => (double)rentals[t - 1] * Math.Pow(1 + i, -t));
            Assert.InRange(value(1, 36), 99999.5, 100000.5);
            Assert.InRange(value(1, 12), 39999.5, 40000.5);

            // SR16-2 has no chart, so the calculation stops with this message and writes no rental
            // rows.
            Assert.Equal("_VIRChangeNotHandledForOpenStructure", calculation.ExecuteCalculation("SR16-2", 0));
            Assert.Equal(0, ApplicationCalculationTests.Read("SR16-2").PMSRentalDetail.Rows.Count);
        }

        [Fact]
        public void ChartsOfAProductAndTermAndTheirSteps()
        {
            StructuredRentalBO bo = new StructuredRentalBO();
            DataTable charts = bo.GetRentalCharts(1601, 36).Tables[0];
            Assert.Equal(1601, Assert.Single(charts.Select())["CHART_ID"]);
            Assert.Empty(bo.GetRentalCharts(1601, 48).Tables[0].Rows);

            DataTable steps = bo.GetRentalChartDetails(1601).Tables[0];
            // Each step row holds, in order, the from and to installments, the band percent and
            // two values that are set only on the first step.
            Assert.Equal(new object[] { 1, 12, 40m, 1, 3 }, steps.Rows[0].ItemArray);
            Assert.Equal(new object[] { 13, 36, 60m, DBNull.Value, DBNull.Value }, steps.Rows[1].ItemArray);
        }
    }
}
