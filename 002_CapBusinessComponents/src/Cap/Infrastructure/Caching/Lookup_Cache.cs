/*
 * Reads one lookup table once, through a static readonly field initializer, and hands the same
 * table instance to every caller. The nested table and row classes make ADO.NET create typed rows,
 * so the indexer returns them ready to use.
 */
using System;
using System.Data;
using Cap.Persistence.Components.Lookup;

namespace Cap.Infrastructure.Caching
{
    /// <summary>
    /// Lookups read once from the database and kept; their rows are Unchanged.
    /// </summary>
    public static class Lookup_Cache
    {
        /// <summary>
        /// The linear-values switches (LINEARValuesLookup).
        /// </summary>
        public static readonly LINEARValuesLookupDataTable LINEARValuesLOOKUP = LoadLinearValues();

        /// <summary>
        /// Runs during static initialization; if ReadAll throws, every later use of Lookup_Cache
        /// throws TypeInitializationException.
        /// </summary>
        private static LINEARValuesLookupDataTable LoadLinearValues()
        {
            DataSet ds = new DataSet();
            // Added before ReadAll so Tables[0] is this typed table, which the cast on return
            // relies on.
            ds.Tables.Add(new LINEARValuesLookupDataTable());
            new DDLLinearValuesPO().ReadAll(ds);
            return (LINEARValuesLookupDataTable)ds.Tables[0];
        }

        public class LINEARValuesLookupDataTable : DataTable
        {
            public LINEARValuesLookupDataTable() : base("LINEARValuesLookup")
            {
                Columns.Add("This_Req_Ind", typeof(string));
            }

            public LINEARValuesLookupRow this[int index]
            {
                get { return (LINEARValuesLookupRow)Rows[index]; }
            }

            protected override Type GetRowType() { return typeof(LINEARValuesLookupRow); }

            /// <summary>
            /// With GetRowType, this override makes new rows LINEARValuesLookupRow, so the
            /// indexer's cast holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new LINEARValuesLookupRow(builder); }
        }

        public class LINEARValuesLookupRow : DataRow
        {
            internal LINEARValuesLookupRow(DataRowBuilder builder) : base(builder) { }

            public string This_Req_Ind
            {
                // Casts directly, so a DBNull value throws InvalidCastException.
                get { return (string)this["This_Req_Ind"]; }
            }
        }
    }
}
