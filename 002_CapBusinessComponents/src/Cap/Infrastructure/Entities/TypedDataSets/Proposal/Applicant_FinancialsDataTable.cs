/*
 * Holds per-applicant financial figures for an application: one decimal VALUE for each figure
 * CODE, applicant role and integer REQUEST_TYPE. Only VALUE has a typed property, so the key
 * columns are read by name, and NewRowFromBuilder makes each row an Applicant_FinancialsRow.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.Proposal
{
    /// <summary>
    /// The applicants' financial figures: VALUE by CODE and APPLICANT_ROLE_IND (Applicant_Financials).
    /// </summary>
    [Serializable]
    public class Applicant_FinancialsDataTable : DataTable
    {
        public Applicant_FinancialsDataTable() : base("Applicant_Financials")
        {
            Columns.Add("APPLICATION_NUMBER", typeof(string));
            Columns.Add("REQUEST_TYPE", typeof(int));
            Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
            Columns.Add("APPLICANT_ROLE_IND", typeof(string));
            Columns.Add("CODE", typeof(string));
            Columns.Add("VALUE", typeof(decimal));
        }

        protected override Type GetRowType() { return typeof(Applicant_FinancialsRow); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new Applicant_FinancialsRow(builder); }
    }

    public class Applicant_FinancialsRow : DataRow
    {
        internal Applicant_FinancialsRow(DataRowBuilder builder) : base(builder) { }

        /// <summary>
        /// Reading VALUE throws when the column holds DBNull, and no Is…Null check is offered.
        /// </summary>
        public decimal VALUE
        {
            get { return (decimal)this["VALUE"]; }
            set { this["VALUE"] = value; }
        }
    }
}
