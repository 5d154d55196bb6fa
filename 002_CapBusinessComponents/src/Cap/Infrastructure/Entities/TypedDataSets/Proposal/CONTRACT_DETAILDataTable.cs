/*
 * Holds the contracts of an application, keyed by application number and decimal
 * IDENTIFICATION_CODE. Each contract carries its financed amount, term, product, rate, commission,
 * charge and subsidy figures. The row class leaves terms, product, chart and the fixed/variable
 * and structured flags read-only, and gives setters to the rates, commissions, term charges and
 * calculated subsidy, so computed figures can be written back to the row that supplied the inputs.
 * Every getter casts directly and throws on DBNull; only four columns offer an Is…Null check.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.Proposal
{
    /// <summary>
    /// The contracts of an application, one per asset (CONTRACT_DETAIL).
    /// </summary>
    [Serializable]
    public class CONTRACT_DETAILDataTable : DataTable
    {
        public CONTRACT_DETAILDataTable() : base("CONTRACT_DETAIL")
        {
            // There are twenty columns in all: the two keys, FINANCED_AMOUNT, three strings,
            // thirteen decimals and the int CHART_ID, in that order.
            Columns.Add("APPLICATION_NUMBER", typeof(string));
            Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
            // FINANCED_AMOUNT has no typed property and is read by column name.
            Columns.Add("FINANCED_AMOUNT", typeof(decimal));
            foreach (string column in new string[] { "FIX_VARIABLE_TYP", "STRUCTURED_IND", "COMMISSION_TYP" })
            {
                Columns.Add(column, typeof(string));
            }
            // TERMS, PRODUCT_GROUP and PRODUCT_TYPE are decimal as well, so callers get them as
            // decimal, not int.
            foreach (string column in new string[] { "TERMS", "PBOC_RTE", "PRODUCT_GROUP", "PRODUCT_TYPE", "INTEREST_RATE", "CONVERTED_RTE", "COMMISSION_AMT", "COMMISSION_PCT",
                "EXTRA_COMM_AMT", "USED_CARCOMM_AMT", "TOTAL_TERM_CHARGES", "CALC_SUBSIDY_AMT", "CALC_SUBSIDY_RTE" })
            {
                Columns.Add(column, typeof(decimal));
            }
            // CHART_ID is the only int column; test IsCHART_IDNull before reading it.
            Columns.Add("CHART_ID", typeof(int));
        }

        protected override Type GetRowType() { return typeof(CONTRACT_DETAILRow); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CONTRACT_DETAILRow(builder); }
    }

    public class CONTRACT_DETAILRow : DataRow
    {
        internal CONTRACT_DETAILRow(DataRowBuilder builder) : base(builder) { }

        public decimal IDENTIFICATION_CODE
        {
            get { return (decimal)this["IDENTIFICATION_CODE"]; }
        }

        /// <summary>
        /// FIX_VARIABLE_TYP and STRUCTURED_IND are read-only here; check each with its Is…Null
        /// method first.
        /// </summary>
        public string FIX_VARIABLE_TYP
        {
            get { return (string)this["FIX_VARIABLE_TYP"]; }
        }

        public string STRUCTURED_IND
        {
            get { return (string)this["STRUCTURED_IND"]; }
        }

        public string COMMISSION_TYP
        {
            get { return (string)this["COMMISSION_TYP"]; }
            set { this["COMMISSION_TYP"] = value; }
        }

        public decimal TERMS
        {
            get { return (decimal)this["TERMS"]; }
        }

        /// <summary>
        /// PBOC_RTE has no Is…Null check, and like the rates and amounts below it must hold a value
        /// before it is read.
        /// </summary>
        public decimal PBOC_RTE
        {
            get { return (decimal)this["PBOC_RTE"]; }
            set { this["PBOC_RTE"] = value; }
        }

        public decimal PRODUCT_GROUP
        {
            get { return (decimal)this["PRODUCT_GROUP"]; }
        }

        public decimal PRODUCT_TYPE
        {
            get { return (decimal)this["PRODUCT_TYPE"]; }
        }

        public decimal INTEREST_RATE
        {
            get { return (decimal)this["INTEREST_RATE"]; }
            set { this["INTEREST_RATE"] = value; }
        }

        public decimal CONVERTED_RTE
        {
            get { return (decimal)this["CONVERTED_RTE"]; }
            set { this["CONVERTED_RTE"] = value; }
        }

        public decimal COMMISSION_AMT
        {
            get { return (decimal)this["COMMISSION_AMT"]; }
            set { this["COMMISSION_AMT"] = value; }
        }

        public decimal COMMISSION_PCT
        {
            get { return (decimal)this["COMMISSION_PCT"]; }
            set { this["COMMISSION_PCT"] = value; }
        }

        public decimal EXTRA_COMM_AMT
        {
            get { return (decimal)this["EXTRA_COMM_AMT"]; }
            set { this["EXTRA_COMM_AMT"] = value; }
        }

        public decimal USED_CARCOMM_AMT
        {
            get { return (decimal)this["USED_CARCOMM_AMT"]; }
            set { this["USED_CARCOMM_AMT"] = value; }
        }

        public decimal TOTAL_TERM_CHARGES
        {
            get { return (decimal)this["TOTAL_TERM_CHARGES"]; }
            set { this["TOTAL_TERM_CHARGES"] = value; }
        }

        public decimal CALC_SUBSIDY_AMT
        {
            get { return (decimal)this["CALC_SUBSIDY_AMT"]; }
            set { this["CALC_SUBSIDY_AMT"] = value; }
        }

        public decimal CALC_SUBSIDY_RTE
        {
            get { return (decimal)this["CALC_SUBSIDY_RTE"]; }
            set { this["CALC_SUBSIDY_RTE"] = value; }
        }

        public int CHART_ID
        {
            get { return (int)this["CHART_ID"]; }
        }

        public bool IsFIX_VARIABLE_TYPNull() { return IsNull("FIX_VARIABLE_TYP"); }

        public bool IsSTRUCTURED_INDNull() { return IsNull("STRUCTURED_IND"); }

        /// <summary>
        /// PRODUCT_TYPE can be tested for DBNull, but PRODUCT_GROUP and TERMS cannot.
        /// </summary>
        public bool IsPRODUCT_TYPENull() { return IsNull("PRODUCT_TYPE"); }

        public bool IsCHART_IDNull() { return IsNull("CHART_ID"); }
    }
}
