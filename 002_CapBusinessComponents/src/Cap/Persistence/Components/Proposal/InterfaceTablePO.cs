using System;
using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The values handed to the work-flow system (INTERFACE_TABLE).
    /// </summary>
    public class InterfaceTablePO : PersistenceObject
    {
        public void Insert(DataSet ds, IDbConnection connection = null, IDbTransaction tx = null)
        {
            Save(ds, "INTERFACE_TABLE", DataViewRowState.Added);
        }

        /// <summary>
        /// Marks the application's values as taken by the work flow; "Y", or "" when it has none.
        /// </summary>
        public string UpdateWKIndicator(string applicationNumber, IDbTransaction tx = null)
        {
            return Convert.ToString(Scalar("update interface_table set wk_ind = 'Y' where application_number = @p0 returning wk_ind", applicationNumber));
        }
    }
}
