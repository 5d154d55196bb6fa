/*
 * Builds the APPLICATION table and, through child entities that share one DataSet, the applicant,
 * exposure and vehicle tables, so a parent that passes its DataSource gets every table in one set.
 * The typed table makes APPLICATIONRow rows, whose read-only properties cast column values. Every
 * table is added by name, so building two ApplicationEntity objects on one DataSet throws on the
 * duplicate name.
 */
using System;
using System.Data;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// An application ("APPLICATION"), such as a user's templates, with its applicants and assets
    /// in the same DataSet.
    /// </summary>
    [Serializable]
    public class ApplicationEntity : BusinessEntity
    {
        public ApplicationEntity() : this(new DataSet())
        {
        }

        /// <summary>
        /// Adds the tables to the given DataSet, the DataSource of the parent entity.
        /// </summary>
        public ApplicationEntity(DataSet dataSource)
        {
            // This is assigned before any Add call, so the APPLICATION table and the child tables
            // land in the caller's DataSet.
            ds = dataSource;
            ds.Tables.Add(new APPLICATIONDataTable());
            ApplicantData = new ApplicantEntity(ds);
            VehicleData = new VehicleEntity(ds);
        }

        public ApplicantEntity ApplicantData { get; private set; }

        public VehicleEntity VehicleData { get; private set; }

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
                // DateTime.Now is read once, when the table is built, so every new row defaults to
                // that construction time, not to the moment the row is added.
                Columns.Add("INSERTED_DTE", typeof(DateTime)).DefaultValue = DateTime.Now;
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

            /// <summary>
            /// The getter casts directly, so reading a DBNull value throws InvalidCastException.
            /// </summary>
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
