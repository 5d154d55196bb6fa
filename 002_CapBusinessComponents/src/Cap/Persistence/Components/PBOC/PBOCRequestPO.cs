using System;
using System.Data;

namespace Cap.Persistence.Components.PBOC
{
    /// <summary>
    /// The PBOC requests of an application (PBOC_REQUEST).
    /// </summary>
    public class PBOCRequestPO : PersistenceObject
    {
        public void Insert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "PBOC_REQUEST", DataViewRowState.Added);
        }

        public void Update(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "PBOC_REQUEST", DataViewRowState.ModifiedCurrent);
        }

        /// <summary>
        /// The highest request number of the application with the indicator, 0 when there is none.
        /// </summary>
        public int GetAppNo(string applicationNumber, int indicator)
        {
            return Convert.ToInt32(Scalar("select coalesce(max(seq_no), 0) from pboc_request where application_number = @p0 and request_ind = @p1", applicationNumber, indicator));
        }
    }
}
