/*
 * Collects the evaluated financial ratios of an application, one row per ratio CODE with its
 * description, active and visible flags and a double Eval_Result. Unlike the applicant and
 * contract tables here, every column has a read-write property. New rows are made by
 * NewAPPLICATION_FINANCIALRATIOSRow and attached by AddAPPLICATION_FINANCIALRATIOSRow, so results
 * can be built up row by row.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.Proposal
{
    /// <summary>
    /// The financial ratios calculated for an application (APPLICATION_FINANCIALRATIOS).
    /// </summary>
    [Serializable]
    public class APPLICATION_FINANCIALRATIOSDataTable : DataTable
    {
        public APPLICATION_FINANCIALRATIOSDataTable() : base("APPLICATION_FINANCIALRATIOS")
        {
            Columns.Add("APPLICATION_NUMBER", typeof(string));
            Columns.Add("CODE", typeof(string));
            Columns.Add("DESCRIPTION", typeof(string));
            Columns.Add("Active_ind", typeof(string));
            Columns.Add("Visible_ind", typeof(string));
            Columns.Add("Eval_Result", typeof(double));
        }

        /// <summary>
        /// The row is detached and its columns are DBNull until set; since every getter throws on
        /// DBNull, each value must be set before it is read.
        /// </summary>
        public APPLICATION_FINANCIALRATIOSRow NewAPPLICATION_FINANCIALRATIOSRow() { return (APPLICATION_FINANCIALRATIOSRow)NewRow(); }

        /// <summary>
        /// Rows.Add marks the row as Added and throws if the row already belongs to a table.
        /// </summary>
        public void AddAPPLICATION_FINANCIALRATIOSRow(APPLICATION_FINANCIALRATIOSRow row) { Rows.Add(row); }

        protected override Type GetRowType() { return typeof(APPLICATION_FINANCIALRATIOSRow); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new APPLICATION_FINANCIALRATIOSRow(builder); }
    }

    public class APPLICATION_FINANCIALRATIOSRow : DataRow
    {
        internal APPLICATION_FINANCIALRATIOSRow(DataRowBuilder builder) : base(builder) { }

        public string APPLICATION_NUMBER
        {
            get { return (string)this["APPLICATION_NUMBER"]; }
            set { this["APPLICATION_NUMBER"] = value; }
        }

        public string CODE
        {
            get { return (string)this["CODE"]; }
            set { this["CODE"] = value; }
        }

        public string DESCRIPTION
        {
            get { return (string)this["DESCRIPTION"]; }
            set { this["DESCRIPTION"] = value; }
        }

        public string Active_ind
        {
            get { return (string)this["Active_ind"]; }
            set { this["Active_ind"] = value; }
        }

        public string Visible_ind
        {
            get { return (string)this["Visible_ind"]; }
            set { this["Visible_ind"] = value; }
        }

        /// <summary>
        /// Stored as double, not as decimal like the figures in Applicant_Financials.
        /// </summary>
        public double Eval_Result
        {
            get { return (double)this["Eval_Result"]; }
            set { this["Eval_Result"] = value; }
        }
    }
}
