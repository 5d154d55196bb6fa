/*
 * Holds the financial ratio formulas in five string columns, from CODE to VISIBLE_IND; its row
 * class has no typed properties.
 */
using System;
using System.Collections;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets.Proposal
{
    /// <summary>
    /// The financial ratio formulas (FINANCIAL_RATIOLOOKUP); enumerated as its rows.
    /// </summary>
    [Serializable]
    public class FINANCIAL_RATIOLOOKUPDataTable : DataTable
    {
        public FINANCIAL_RATIOLOOKUPDataTable() : base("FINANCIAL_RATIOLOOKUP")
        {
            foreach (string column in new string[] { "CODE", "DESCRIPTION", "FORMULA", "ACTIVE_IND", "VISIBLE_IND" })
            {
                Columns.Add(column, typeof(string));
            }
        }

        /// <summary>
        /// A public GetEnumerator lets foreach run over the table itself. Each item is a row
        /// object, typed as FINANCIAL_RATIOLOOKUPRow because NewRowFromBuilder builds it.
        /// </summary>
        public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }

        protected override Type GetRowType() { return typeof(FINANCIAL_RATIOLOOKUPRow); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FINANCIAL_RATIOLOOKUPRow(builder); }
    }

    public class FINANCIAL_RATIOLOOKUPRow : DataRow
    {
        internal FINANCIAL_RATIOLOOKUPRow(DataRowBuilder builder) : base(builder) { }
    }
}
