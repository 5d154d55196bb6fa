using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// The zones of a branch (ZONE).
    /// </summary>
    public class DDLZonePO : PersistenceObject
    {
        public override void Read(string branchId, DataSet ds)
        {
            Fill(ds, "ZoneLookUp", "select zone_id, zone_nme from zone where bp_branch_id = @p0::int order by zone_nme", branchId);
        }
    }
}
