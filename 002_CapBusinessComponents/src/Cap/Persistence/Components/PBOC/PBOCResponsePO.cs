/*
 * Writes PBOC_RESPONSE rows from a DataSet, Insert taking only added rows and Update only modified
 * ones.
 */
using System.Data;

namespace Cap.Persistence.Components.PBOC
{
    /// <summary>
    /// The PBOC responses of an application (PBOC_RESPONSE).
    /// </summary>
    public class PBOCResponsePO : PersistenceObject
    {
        public void Insert(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            Save(ds, "PBOC_RESPONSE", DataViewRowState.Added);
        }

        public void Update(DataSet ds, IDbConnection connection, IDbTransaction transaction)
        {
            // Added and deleted rows are skipped, so new responses need Insert.
            Save(ds, "PBOC_RESPONSE", DataViewRowState.ModifiedCurrent);
        }
    }
}
