using System;

namespace Cap.Business.Components.ExternalInterfaces.Calculators
{
    /// <summary>
    /// Rental arithmetic. Installments are numbered 1..n; in arrears ("ARR") installment t falls
    /// due at the end of period t, in advance ("ADV") at its start; the residual value falls due
    /// at the end of period n.
    /// </summary>
    public class CalculationRule
    {
        #region Structured rentals

        /// <summary>
        /// Gives each chart step the installment that repays, at the contract rate, its nfa_pct
        /// share of the financed amount less the present value of the residual value, over the
        /// step's installments without its zero-rental ones: zero rentals at the step's start move
        /// its first paid installment past them, elsewhere they end its paid installments. Returns
        /// 1, -2 for a negative rate, -3 for a step outside the contract's installments. The
        /// zero-rental mode and basis arguments are not read.
        /// </summary>
        public int uf_structured_zero_rental_calc(ref s_struc_inst_erate_zrentals[] steps, decimal nfa, decimal rate, string frequency, decimal rv, int terms, string mode, string zeroRentalMode, ref s_struc_inst_erate[] bands, string basis)
        {
            if (rate < 0) { return -2; }
            double i = PeriodRate(rate, frequency);
            double financed = (double)nfa - (double)rv * Math.Pow(1 + i, -terms);
            for (int k = 0; k < steps.Length; k++)
            {
                int first = steps[k].sterm, last = steps[k].eterm;
                if (steps[k].zsterm > 0)
                {
                    if (steps[k].zsterm <= first) { first = steps[k].zeterm + 1; } else { last = steps[k].zsterm - 1; }
                }
                if (steps[k].sterm < 1 || last > terms) { return -3; }
                double factor = Annuity(i, first, last, mode);
                bands[k].sterm = first;
                bands[k].eterm = last;
                bands[k].amount = factor > 0 ? Math.Round((decimal)(financed * (double)steps[k].nfa_pct / 100 / factor), 2) : 0;
            }
            return 1;
        }

        /// <summary>
        /// Solves by bisection the rate at which the fixed band amounts and the residual value
        /// repay the financed amount, and sets the rentals and charges from them. Returns 1, or -2
        /// when the amounts do not repay the financed amount at any rate of zero or more.
        /// </summary>
        public int CalculateStructuredInterestRate(ref FPParameters fp, ref RentalDetail rentalDetail, ref s_struc_inst_erate[] bands)
        {
            decimal[] rentals = new decimal[fp.intTerms];
            foreach (s_struc_inst_erate band in bands)
            {
                for (int t = band.sterm; t <= band.eterm; t++) { rentals[t - 1] = band.amount; }
            }
            double nfa = (double)fp.decNFA, low = 0, high = 10;
            if (PresentValue(rentals, fp.decRVAmount, 0, fp.strRentalMode) < nfa) { return -2; }
            for (int n = 0; n < 100; n++)
            {
                double mid = (low + high) / 2;
                if (PresentValue(rentals, fp.decRVAmount, mid, fp.strRentalMode) > nfa) { low = mid; } else { high = mid; }
            }
            fp.decInterestRate = Math.Round((decimal)(low * PeriodsPerYear(fp.strPaymentFrequency) * 100), 4);
            rentalDetail.decRentals = rentals;
            SetCharges(ref fp, rentals);
            return 1;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Sets the term charges (rentals and residual value less the financed amount), the flat
        /// annual rate they make (decConversionRate) and the dealer subsidy: what the subsidy rate
        /// on top of the contract rate takes off the present value of the rentals.
        /// </summary>
        internal static void SetCharges(ref FPParameters fp, decimal[] rentals)
        {
            decimal total = fp.decRVAmount - fp.decNFA;
            foreach (decimal rental in rentals) { total += rental; }
            fp.decTermCharges = total;
            fp.decConversionRate = Math.Round(total * 100 * PeriodsPerYear(fp.strPaymentFrequency) / (fp.decNFA * rentals.Length), 4);
            fp.decSubsidyAmount = Math.Round((decimal)(PresentValue(rentals, fp.decRVAmount, PeriodRate(fp.decInterestRate, fp.strPaymentFrequency), fp.strRentalMode)
                - PresentValue(rentals, fp.decRVAmount, PeriodRate(fp.decInterestRate + fp.decSubsidyRate, fp.strPaymentFrequency), fp.strRentalMode)), 2);
        }

        /// <summary>
        /// Installments a year: Q quarterly, H half-yearly, Y yearly, otherwise monthly.
        /// </summary>
        internal static int PeriodsPerYear(string frequency)
        {
            switch (frequency)
            {
                case "Q": return 4;
                case "H": return 2;
                case "Y": return 1;
                default: return 12;
            }
        }

        /// <summary>
        /// The rate of one period for an annual rate in percent.
        /// </summary>
        internal static double PeriodRate(decimal rate, string frequency)
        {
            return (double)rate / 100 / PeriodsPerYear(frequency);
        }

        /// <summary>
        /// The present value of 1 paid at each installment first..last.
        /// </summary>
        internal static double Annuity(double i, int first, int last, string mode)
        {
            double factor = 0;
            for (int t = first; t <= last; t++) { factor += Math.Pow(1 + i, mode == "ADV" ? 1 - t : -t); }
            return factor;
        }

        /// <summary>
        /// The present value of the rentals and the residual value at period rate i.
        /// </summary>
        internal static double PresentValue(decimal[] rentals, decimal rv, double i, string mode)
        {
            double value = (double)rv * Math.Pow(1 + i, -rentals.Length);
            for (int t = 1; t <= rentals.Length; t++) { value += (double)rentals[t - 1] * Annuity(i, t, t, mode); }
            return value;
        }

        #endregion
    }
}
