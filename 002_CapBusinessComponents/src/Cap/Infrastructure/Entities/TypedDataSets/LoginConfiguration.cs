/*
 * Holds one user's BP_SYS_USER row and the password-history rows of BP_SYS_USER_HTR in a single
 * DataSet. Each table gets its fixed columns from its own DataTable subclass. The two row classes
 * are created through NewRowFromBuilder, which is why rows loaded into a table or made by NewRow
 * can be cast by the typed accessors. A caller reads the user row by index and appends history
 * with NewBP_SYS_USER_HTRRow followed by AddBP_SYS_USER_HTRRow, which leaves the new row in the
 * Added state.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.TypedDataSets
{
    /// <summary>
    /// A user's login row and password history.
    /// </summary>
    [Serializable]
    public class LoginConfiguration : DataSet
    {
        /// <summary>
        /// Both tables are added here, so the properties below find them by name; if a caller
        /// removes one, its property returns null.
        /// </summary>
        public LoginConfiguration()
        {
            Tables.Add(new BP_SYS_USERDataTable());
            Tables.Add(new BP_SYS_USER_HTRDataTable());
        }

        public BP_SYS_USERDataTable BP_SYS_USER
        {
            // The lookup key must match the name passed to the table's base constructor, because a
            // name that is not found returns null rather than throwing.
            get { return (BP_SYS_USERDataTable)Tables["BP_SYS_USER"]; }
        }

        public BP_SYS_USER_HTRDataTable BP_SYS_USER_HTR
        {
            get { return (BP_SYS_USER_HTRDataTable)Tables["BP_SYS_USER_HTR"]; }
        }

        [Serializable]
        public class BP_SYS_USERDataTable : DataTable
        {
            public BP_SYS_USERDataTable() : base("BP_SYS_USER")
            {
                Columns.Add("WORKFLOW_LOGIN_NME", typeof(string));
                Columns.Add("WORKFLOW_PASSWORD_TXT", typeof(string));
                Columns.Add("INSERTED_BY", typeof(string));
                Columns.Add("EXECUTION_DTE", typeof(DateTime));
                Columns.Add("LAST_PASSWORDEXPIRY_DTE", typeof(DateTime));
                Columns.Add("WORKFLOW_NEWUSER_IND", typeof(string));
                Columns.Add("CHANGE_PASSWORD_STS", typeof(string));
                Columns.Add("PASSWORD_HISTORY_MSR", typeof(int));
            }

            /// <summary>
            /// Casts the row at that position; an index outside 0 to Rows.Count - 1 throws.
            /// </summary>
            public BP_SYS_USERRow this[int index]
            {
                get { return (BP_SYS_USERRow)Rows[index]; }
            }

            protected override Type GetRowType() { return typeof(BP_SYS_USERRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BP_SYS_USERRow(builder); }
        }

        public class BP_SYS_USERRow : DataRow
        {
            internal BP_SYS_USERRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Every getter of this row casts directly, so a DBNull value throws
            /// InvalidCastException, and only PASSWORD_HISTORY_MSR has an Is…Null check to call
            /// first. The WORKFLOW_LOGIN_NME column has no property and is read by name.
            /// </summary>
            public string WORKFLOW_PASSWORD_TXT
            {
                get { return (string)this["WORKFLOW_PASSWORD_TXT"]; }
                set { this["WORKFLOW_PASSWORD_TXT"] = value; }
            }

            public string INSERTED_BY
            {
                get { return (string)this["INSERTED_BY"]; }
                set { this["INSERTED_BY"] = value; }
            }

            public DateTime EXECUTION_DTE
            {
                get { return (DateTime)this["EXECUTION_DTE"]; }
                set { this["EXECUTION_DTE"] = value; }
            }

            public DateTime LAST_PASSWORDEXPIRY_DTE
            {
                get { return (DateTime)this["LAST_PASSWORDEXPIRY_DTE"]; }
                set { this["LAST_PASSWORDEXPIRY_DTE"] = value; }
            }

            public string WORKFLOW_NEWUSER_IND
            {
                get { return (string)this["WORKFLOW_NEWUSER_IND"]; }
                set { this["WORKFLOW_NEWUSER_IND"] = value; }
            }

            public string CHANGE_PASSWORD_STS
            {
                get { return (string)this["CHANGE_PASSWORD_STS"]; }
                set { this["CHANGE_PASSWORD_STS"] = value; }
            }

            public int PASSWORD_HISTORY_MSR
            {
                get { return (int)this["PASSWORD_HISTORY_MSR"]; }
                set { this["PASSWORD_HISTORY_MSR"] = value; }
            }

            /// <summary>
            /// Call this before reading PASSWORD_HISTORY_MSR, since unboxing DBNull to int fails.
            /// </summary>
            public bool IsPASSWORD_HISTORY_MSRNull() { return IsNull("PASSWORD_HISTORY_MSR"); }
        }

        [Serializable]
        public class BP_SYS_USER_HTRDataTable : DataTable
        {
            public BP_SYS_USER_HTRDataTable() : base("BP_SYS_USER_HTR")
            {
                Columns.Add("WORKFLOW_LOGIN_NME", typeof(string));
                Columns.Add("HISTORY_SEQ", typeof(int));
                Columns.Add("WORKFLOW_PASSWORD_TXT", typeof(string));
                Columns.Add("EXECUTION_DTE", typeof(DateTime));
            }

            /// <summary>
            /// The returned row is detached but has the table's columns; it joins the table only
            /// through AddBP_SYS_USER_HTRRow.
            /// </summary>
            public BP_SYS_USER_HTRRow NewBP_SYS_USER_HTRRow() { return (BP_SYS_USER_HTRRow)NewRow(); }

            public void AddBP_SYS_USER_HTRRow(BP_SYS_USER_HTRRow row) { Rows.Add(row); }

            protected override Type GetRowType() { return typeof(BP_SYS_USER_HTRRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BP_SYS_USER_HTRRow(builder); }
        }

        public class BP_SYS_USER_HTRRow : DataRow
        {
            /// <summary>
            /// There are no typed properties, so WORKFLOW_LOGIN_NME, HISTORY_SEQ,
            /// WORKFLOW_PASSWORD_TXT and EXECUTION_DTE are set and read by column name.
            /// </summary>
            internal BP_SYS_USER_HTRRow(DataRowBuilder builder) : base(builder) { }
        }
    }
}
