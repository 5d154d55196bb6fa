/*
 * Loads every event code and its descriptions into a new DataSet handed back to the caller.
 */
using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// The diary event-code lookup (EVENT_CODELOOKUP).
    /// </summary>
    public class DDLEventCodePO : PersistenceObject
    {
        public DataSet ReadAll(IDbTransaction tx)
        {
            DataSet ds = new DataSet();
            // Unsorted: row order is the database's.
            Fill(ds, "EVENT_CODELOOKUP", "select event_cde, event_dsc, event_local_dsc from event_codelookup");
            return ds;
        }
    }
}
