/*
 * Builds a quotation DataSet of three tables: a typed header table with its own row class, and two
 * plain tables for assets and their rentals keyed by QUOT_NO and sequence numbers. Each table is
 * reached through a property that looks it up by name in ds. No relation or key links the tables,
 * so finding the rentals of an asset means filtering QUOTATION_RENTAL_DETAIL on both QUOT_NO and
 * ASSET_SEQ.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.Quotation
{
    /// <summary>
    /// A quotation: its header, its assets (QUOTATION_DETAIL) and their rentals
    /// (QUOTATION_RENTAL_DETAIL), each table with every column of its database table.
    /// </summary>
    [Serializable]
    public class QuotationEntity : BusinessEntity
    {
        public QuotationEntity()
        {
            ds.Tables.Add(new QUOTATION_HEADERDataTable());
            DataTable detail = ds.Tables.Add("QUOTATION_DETAIL");
            detail.Columns.Add("QUOT_NO", typeof(string));
            detail.Columns.Add("ASSET_SEQ", typeof(int));
            DataTable rental = ds.Tables.Add("QUOTATION_RENTAL_DETAIL");
            rental.Columns.Add("QUOT_NO", typeof(string));
            rental.Columns.Add("ASSET_SEQ", typeof(int));
            rental.Columns.Add("RENTAL_SEQ", typeof(int));
        }

        public QUOTATION_HEADERDataTable QuotationHeader
        {
            get { return (QUOTATION_HEADERDataTable)ds.Tables["QUOTATION_HEADER"]; }
        }

        public DataTable QuotationDetail
        {
            get { return ds.Tables["QUOTATION_DETAIL"]; }
        }

        public DataTable QuotationRentalDetail
        {
            get { return ds.Tables["QUOTATION_RENTAL_DETAIL"]; }
        }
    }

    [Serializable]
    public class QUOTATION_HEADERDataTable : DataTable
    {
        /// <summary>
        /// BP_BRANCH_ID is decimal here, while APPLICATIONDataTable types it int, so moving a value
        /// between the two tables needs a conversion.
        /// </summary>
        public QUOTATION_HEADERDataTable() : base("QUOTATION_HEADER")
        {
            Columns.Add("QUOT_NO", typeof(string));
            Columns.Add("QUOT_DATE", typeof(DateTime));
            Columns.Add("USER_NAME", typeof(string));
            Columns.Add("APPLICATION_NUMBER", typeof(string));
            Columns.Add("BP_BRANCH_ID", typeof(decimal));
        }

        public QUOTATION_HEADERRow this[int index]
        {
            // The index must be below Rows.Count. The cast holds because NewRowFromBuilder makes
            // every row a QUOTATION_HEADERRow.
            get { return (QUOTATION_HEADERRow)Rows[index]; }
        }

        protected override Type GetRowType() { return typeof(QUOTATION_HEADERRow); }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new QUOTATION_HEADERRow(builder); }
    }

    public class QUOTATION_HEADERRow : DataRow
    {
        internal QUOTATION_HEADERRow(DataRowBuilder builder) : base(builder) { }

        public string QUOT_NO
        {
            get { return (string)this["QUOT_NO"]; }
            set { this["QUOT_NO"] = value; }
        }

        public DateTime QUOT_DATE
        {
            get { return (DateTime)this["QUOT_DATE"]; }
            set { this["QUOT_DATE"] = value; }
        }

        /// <summary>
        /// This property is read-only, unlike QUOT_NO and QUOT_DATE, so a write goes through the
        /// column name. A DBNull value throws when read.
        /// </summary>
        public decimal BP_BRANCH_ID
        {
            get { return (decimal)this["BP_BRANCH_ID"]; }
        }
    }
}
