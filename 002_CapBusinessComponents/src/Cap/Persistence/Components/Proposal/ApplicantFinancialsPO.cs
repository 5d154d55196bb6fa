using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The applicants of an application (APPLICANT_DETAIL, COMPANY_DETAIL) with their financials
    /// (Applicant_Financials), and the users of an application.
    /// </summary>
    public class ApplicantFinancialsPO : PersistenceObject
    {
        private static readonly string[] Tables = { "APPLICANT_DETAIL", "COMPANY_DETAIL", "Applicant_Financials" };

        public override void Read(string applicationNumber, DataSet ds)
        {
            foreach (string table in Tables)
            {
                Fill(ds, table, "select * from " + table + " where application_number = @p0", applicationNumber);
            }
        }

        /// <summary>
        /// The application's user: login and name.
        /// </summary>
        public DataTable getUserName(string applicationNumber, IDbTransaction tx)
        {
            DataSet ds = new DataSet();
            Fill(ds, "User", "select u.workflow_login_nme, u.user_nme from application a join bp_sys_user u on u.workflow_login_nme = a.user_name where a.application_number = @p0", applicationNumber);
            return ds.Tables["User"];
        }

        /// <summary>
        /// Writes the added rows.
        /// </summary>
        public override void Insert(DataSet ds)
        {
            foreach (string table in Tables)
            {
                Save(ds, table, DataViewRowState.Added);
            }
        }

        /// <summary>
        /// Writes the changed and deleted rows.
        /// </summary>
        public override void Update(DataSet ds)
        {
            foreach (string table in Tables)
            {
                Save(ds, table, DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted);
            }
        }
    }
}
