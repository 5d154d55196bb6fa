/*
 * Writes the password-history table back: Insert passes only rows in the Added state, and Update
 * passes only the current version of modified rows.
 */
using System.Data;

namespace Cap.Persistence.Components.ApplicationPortal
{
    /// <summary>
    /// The password history BP_SYS_USER_HTR.
    /// </summary>
    public class BPSysUserHtrPO : PersistenceObject
    {
        public override void Insert(DataSet ds)
        {
            Save(ds, "BP_SYS_USER_HTR", DataViewRowState.Added);
        }

        public override void Update(DataSet ds)
        {
            Save(ds, "BP_SYS_USER_HTR", DataViewRowState.ModifiedCurrent);
        }
    }
}
