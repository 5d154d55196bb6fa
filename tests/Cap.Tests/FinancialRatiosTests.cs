/*
 * Checks that AlgebraicParser evaluates each active ratio formula over the applicant financials,
 * writes each result into the application ratio table, and reports the formulas it cannot
 * evaluate.
 */
using System.Collections;
using System.Linq;
using Cap.Business.Components.FinancialRatios;
using Cap.Infrastructure.Entities.TypedDataSets.Proposal;
using Xunit;

namespace Cap.Tests
{
    public class FinancialRatiosTests
    {
        [Fact]
        public void ActiveFormulasAreEvaluatedOverTheApplicantFinancialsAndWritten()
        {
            FINANCIAL_RATIOLOOKUPDataTable formulae = new FINANCIAL_RATIOLOOKUPDataTable();
            // Formulas use codes such as INC01 that the code lookup maps to the financial codes
            // INC, OTH and EXP; the last two columns are the active and visible flags.
            formulae.Rows.Add("R1", "Income to expense", "(B[1].INC01 + B[1].OTH01) / C[1].EXP01", "T", "T");
            // 10 - 2*3 - 1 = 10 - 6 - 1 = 3, and R3's 8 - 6/2 + 1 = 8 - 3 + 1 = 6. Grouping the
            // subtractions from the right would give 5 and 4 instead.
            formulae.Rows.Add("R2", "Chain", "10-2*3-1", "T", "T");
            formulae.Rows.Add("R3", "Mixed chain", "8-6/2+1", "T", "F");
            formulae.Rows.Add("R4", "Retired", "1+1", "F", "T");
            formulae.Rows.Add("R5", "Broken", "(B[1].INC01 * 2", "T", "T");
            FINANCIALRATIO_CODELOOKUPDataTable codes = new FINANCIALRATIO_CODELOOKUPDataTable();
            codes.Rows.Add("INC01", "INC");
            codes.Rows.Add("OTH01", "OTH");
            codes.Rows.Add("EXP01", "EXP");
            Applicant_FinancialsDataTable financials = new Applicant_FinancialsDataTable();
            financials.Rows.Add("FR-1", 1, 1m, "B", "INC", 5000m);
            financials.Rows.Add("FR-1", 1, 2m, "B", "INC", 1000m);
            financials.Rows.Add("FR-1", 1, 1m, "B", "OTH", null);
            financials.Rows.Add("FR-1", 1, 3m, "C", "EXP", 2000m);
            APPLICATION_FINANCIALRATIOSDataTable ratios = new APPLICATION_FINANCIALRATIOSDataTable();
            // Only R4 is stored beforehand, with result 5.0; the rows for the other codes are
            // present after the parser runs.
            ratios.Rows.Add("FR-1", "R4", "Retired", "T", "T", 5.0);

            ArrayList errors = new AlgebraicParser("FR-1", formulae, codes, financials, ratios).CalculateFinancialRatios();

            // (5000 + 1000 + 0) / 2000; the chains pop every stacked operator of equal or higher
            // precedence; the inactive R4 keeps its stored result; the unbalanced R5 gives 0.
            Assert.Equal(new object[] { 3.0, 3.0, 6.0, 5.0, 0.0 }, new[] { "R1", "R2", "R3", "R4", "R5" }.Select(c => ratios.Select("CODE = '" + c + "'")[0]["Eval_Result"]));
            Assert.Equal("F", ratios.Select("CODE = 'R3'")[0]["Visible_ind"]);
            Assert.Equal(new[] { "R5", "" }, errors.Cast<ErrorMessageStructure>().Select(e => e.FinancialRatioFormulaCode));
        }
    }
}
