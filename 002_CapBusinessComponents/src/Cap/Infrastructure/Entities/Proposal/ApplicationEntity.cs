using System;
using System.Data;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// An application ("APPLICATION"), such as a user's templates.
    /// </summary>
    [Serializable]
    public class ApplicationEntity : BusinessEntity
    {
        public ApplicationEntity()
        {
            ds.Tables.Add(new APPLICATIONDataTable());
        }

        public APPLICATIONDataTable ApplicationData
        {
            get { return (APPLICATIONDataTable)ds.Tables["APPLICATION"]; }
        }

        [Serializable]
        public class APPLICATIONDataTable : DataTable
        {
            public APPLICATIONDataTable() : base("APPLICATION")
            {
                Columns.Add("APPLICATION_NUMBER", typeof(string));
                Columns.Add("STATUS_CODE", typeof(string));
                Columns.Add("USER_NAME", typeof(string));
                Columns.Add("BP_BRANCH_ID", typeof(int));
            }

            public APPLICATIONRow this[int index]
            {
                get { return (APPLICATIONRow)Rows[index]; }
            }

            protected override Type GetRowType() { return typeof(APPLICATIONRow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new APPLICATIONRow(builder); }
        }

        public class APPLICATIONRow : DataRow
        {
            internal APPLICATIONRow(DataRowBuilder builder) : base(builder) { }

            public string APPLICATION_NUMBER
            {
                get { return (string)this["APPLICATION_NUMBER"]; }
            }

            public string STATUS_CODE
            {
                get { return (string)this["STATUS_CODE"]; }
            }

            public string USER_NAME
            {
                get { return (string)this["USER_NAME"]; }
            }
        }
    }
}
