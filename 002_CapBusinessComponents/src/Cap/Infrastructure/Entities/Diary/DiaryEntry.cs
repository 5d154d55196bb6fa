/*
 * Gives typed access to a diary table held in the inherited DataSet. The constructor adds the
 * table, DiaryEntryData finds it again by name, and the table's overrides make ADO.NET create
 * DiaryEntryDataRow objects whose properties read and write columns by name.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.Diary
{
    /// <summary>
    /// Diary events of an application (DIARY_ENTRY).
    /// </summary>
    [Serializable]
    public class DiaryEntry : BusinessEntity
    {
        public DiaryEntry()
        {
            // DiaryEntryData looks the table up by the name set in the table constructor, so the
            // two must stay the same.
            ds.Tables.Add(new DiaryEntryDataTable());
        }

        public DiaryEntryDataTable DiaryEntryData
        {
            get { return (DiaryEntryDataTable)ds.Tables["DIARY_ENTRY"]; }
        }

        [Serializable]
        public class DiaryEntryDataTable : DataTable
        {
            public DiaryEntryDataTable() : base("DIARY_ENTRY")
            {
                // These column names are the strings the row properties index by; renaming one
                // breaks its property at run time, not at compile time.
                Columns.Add("APPLICATION_NUMBER", typeof(string));
                Columns.Add("INCREMENT_NUMBER", typeof(int));
                // This column, like IDENTIFICATION_CODE, STATUS_CODE, USER_NAME, USER_ROLE and
                // LOCAL_MESSAGE_TEXT, has no typed property on the row; read it by column name.
                Columns.Add("DMS_DATE", typeof(DateTime));
                Columns.Add("EVENT_NUMBER", typeof(int));
                Columns.Add("EVENT_TYPE", typeof(string));
                Columns.Add("IDENTIFICATION_CODE", typeof(decimal));
                Columns.Add("STATUS_CODE", typeof(string));
                Columns.Add("USER_NAME", typeof(string));
                Columns.Add("USER_ROLE", typeof(string));
                Columns.Add("USER_MESSAGE_TEXT", typeof(string));
                Columns.Add("LOCAL_MESSAGE_TEXT", typeof(string));
            }

            public DiaryEntryDataRow this[int index]
            {
                get { return (DiaryEntryDataRow)Rows[index]; }
            }

            protected override Type GetRowType() { return typeof(DiaryEntryDataRow); }

            /// <summary>
            /// Together with GetRowType, makes NewRow and loads create DiaryEntryDataRow, so the
            /// indexer's cast holds.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DiaryEntryDataRow(builder); }
        }

        public class DiaryEntryDataRow : DataRow
        {
            internal DiaryEntryDataRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Getters cast the stored value directly, so a DBNull field throws
            /// InvalidCastException.
            /// </summary>
            public string APPLICATION_NUMBER
            {
                get { return (string)this["APPLICATION_NUMBER"]; }
            }

            /// <summary>
            /// Only this and USER_MESSAGE_TEXT can be set through the row.
            /// </summary>
            public int INCREMENT_NUMBER
            {
                get { return (int)this["INCREMENT_NUMBER"]; }
                set { this["INCREMENT_NUMBER"] = value; }
            }

            public string EVENT_TYPE
            {
                get { return (string)this["EVENT_TYPE"]; }
            }

            public int EVENT_NUMBER
            {
                get { return (int)this["EVENT_NUMBER"]; }
            }

            public string USER_MESSAGE_TEXT
            {
                get { return (string)this["USER_MESSAGE_TEXT"]; }
                set { this["USER_MESSAGE_TEXT"] = value; }
            }
        }
    }
}
