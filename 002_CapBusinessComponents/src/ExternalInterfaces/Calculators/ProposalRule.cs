using System;
using System.Data;
using Cap.Business.Components.StructuredRental;
using Cap.Infrastructure.Caching;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Infrastructure.Entities.TypedDataSets.Proposal;
using Cap.Persistence.Components.ConfigParameters;

namespace Cap.Business.Components.ExternalInterfaces.Calculators
{
    /// <summary>
    /// Applies a financial product's configuration to a contract and calculates its rental. The
    /// contract is the CONTRACT_DETAIL row named by {application number, identification code};
    /// its TERMS count months.
    /// </summary>
    public class ProposalRule
    {
        #region Public Methods

        /// <summary>
        /// Checks the contract against its financial product (PRODUCT_TYPE) and takes the
        /// product's commission and subsidy rate. Returns 1, or -5 terms outside the product's
        /// range, -6 financed amount outside it, -7 financed amount over the product's percentage
        /// of the asset cost, -8 terms not whole payment periods, -19 a structured chart that is
        /// not one of the product's charts for the terms. configType is not read.
        /// </summary>
        public int SetProposalConfiguration(ref VehicleEntity vehicleEntity, string[] param, int configType)
        {
            CONTRACT_DETAILRow contract = Contract(vehicleEntity, param);
            DataRowView product = CacheManager.lookups.GetProductTypeAllLookUpDataView("FINANCIAL_PRODUCT_ID = '" + contract.PRODUCT_TYPE + "'", "", DataViewRowState.OriginalRows)[0];
            decimal financed = Convert.ToDecimal(contract["FINANCED_AMOUNT"]);
            if (contract.TERMS < Convert.ToDecimal(product["MIN_TERMS"]) || contract.TERMS > Convert.ToDecimal(product["MAX_TERMS"])) { return -5; }
            if (financed < Convert.ToDecimal(product["MIN_FINANCE_AMT"]) || financed > Convert.ToDecimal(product["MAX_FINANCE_AMT"])) { return -6; }
            if (financed * 100 > Convert.ToDecimal(product["MAX_FINANCED_PCT"]) * Convert.ToDecimal(contract["ASSET_COST_AMT"])) { return -7; }
            if (contract.TERMS % (12 / CalculationRule.PeriodsPerYear(contract["PAYMENT_FREQUENCY"].ToString())) != 0) { return -8; }
            if (contract["STRUCTURED_IND"].ToString() == "T" && !contract.IsCHART_IDNull()
                && new StructuredRentalBO().GetRentalCharts(Convert.ToInt32(contract.PRODUCT_TYPE), Convert.ToInt32(contract.TERMS)).Tables[0].Select("CHART_ID = " + contract.CHART_ID).Length == 0) { return -19; }
            contract.COMMISSION_TYP = product["COMMISSION_TYP"].ToString();
            contract.COMMISSION_PCT = Convert.ToDecimal(product["COMMISSION_PCT"]);
            contract.CALC_SUBSIDY_RTE = Convert.ToDecimal(product["SUBSIDY_RTE"]);
            return 1;
        }

        /// <summary>
        /// Moves a variable-rate contract's rate with the current benchmark rate for its terms
        /// (keeping its margin over PBOC_RTE), then sets its level installment (RENTAL_AMT), its
        /// charges and commission, fills fp and rentalDetail and adds its rental-detail rows.
        /// Returns 1, or -2 for a negative rate. The legal status, plan payment amount, date and
        /// last argument are not read.
        /// </summary>
        public int CalculateRental(ref VehicleEntity vehicleEntity, string[] param, string legalStatus, decimal planPaymentAmount, DateTime calculationDate, ref FPParameters fp, ref RentalDetail rentalDetail, string option)
        {
            CONTRACT_DETAILRow contract = Contract(vehicleEntity, param);
            if (contract.FIX_VARIABLE_TYP == "V")
            {
                decimal benchmark = contract.PBOC_RTE;
                using (ConfigParametersPO po = new ConfigParametersPO())
                {
                    po.GetPBOCRate(Convert.ToInt32(contract.TERMS), ref benchmark, null);
                }
                contract.INTEREST_RATE += benchmark - contract.PBOC_RTE;
                contract.PBOC_RTE = benchmark;
            }
            if (contract.INTEREST_RATE < 0) { return -2; }
            fp.decNFA = Convert.ToDecimal(contract["FINANCED_AMOUNT"]);
            fp.decInterestRate = contract.INTEREST_RATE;
            fp.decRVAmount = Convert.ToDecimal(contract["RV_AMT"]);
            fp.decSubsidyRate = contract.CALC_SUBSIDY_RTE;
            fp.strPaymentFrequency = contract["PAYMENT_FREQUENCY"].ToString();
            fp.strRentalMode = contract["RENTAL_MODE"].ToString();
            fp.intTerms = Convert.ToInt32(contract.TERMS) * CalculationRule.PeriodsPerYear(fp.strPaymentFrequency) / 12;
            fp.strCommDetail.strCommissionType = contract["COMMISSION_TYP"].ToString();
            fp.strCommDetail.decCommissionPct = contract.COMMISSION_PCT;
            fp.strCommDetail.decCommission = fp.strCommDetail.strCommissionType == "P" ? Math.Round(fp.decNFA * contract.COMMISSION_PCT / 100, 2) : contract.COMMISSION_AMT;
            fp.strCommDetail.decExtraCommission = contract.EXTRA_COMM_AMT;
            fp.strCommDetail.decUsedCarComm = contract.USED_CARCOMM_AMT;

            // Level installment of an annuity with a residual value: (NFA - RV v^n) / sum of v^t.
            double i = CalculationRule.PeriodRate(fp.decInterestRate, fp.strPaymentFrequency);
            decimal installment = Math.Round((decimal)(((double)fp.decNFA - (double)fp.decRVAmount * Math.Pow(1 + i, -fp.intTerms)) / CalculationRule.Annuity(i, 1, fp.intTerms, fp.strRentalMode)), 2);
            rentalDetail.decRentals = new decimal[fp.intTerms];
            for (int t = 0; t < fp.intTerms; t++) { rentalDetail.decRentals[t] = installment; }
            CalculationRule.SetCharges(ref fp, rentalDetail.decRentals);

            contract["RENTAL_AMT"] = installment;
            contract.CONVERTED_RTE = fp.decConversionRate;
            contract.COMMISSION_AMT = fp.strCommDetail.decCommission;
            contract.TOTAL_TERM_CHARGES = fp.decTermCharges;
            contract.CALC_SUBSIDY_AMT = fp.decSubsidyAmount;
            setRentalDetail(ref vehicleEntity, param, ref fp, ref rentalDetail);
            return 1;
        }

        /// <summary>
        /// Adds a PMS_RENTAL_DETAIL row for each installment of the contract with its rental.
        /// </summary>
        public void setRentalDetail(ref VehicleEntity vehicleEntity, string[] param, ref FPParameters fp, ref RentalDetail rentalDetail)
        {
            for (int t = 1; t <= rentalDetail.decRentals.Length; t++)
            {
                DataRow row = vehicleEntity.PMSRentalDetail.NewRow();
                row["APPLICATION_NUMBER"] = param[0];
                row["IDENTIFICATION_CODE"] = param[1];
                row["INSTALLMENT_NO"] = t;
                row["RENTAL_AMT"] = rentalDetail.decRentals[t - 1];
                vehicleEntity.PMSRentalDetail.Rows.Add(row);
            }
        }

        #endregion

        /// <summary>
        /// The contract row the parameters name.
        /// </summary>
        private static CONTRACT_DETAILRow Contract(VehicleEntity vehicleEntity, string[] param)
        {
            return (CONTRACT_DETAILRow)vehicleEntity.ContractDetail.Select("APPLICATION_NUMBER = '" + param[0] + "' AND IDENTIFICATION_CODE = " + param[1])[0];
        }
    }
}
