/*
 * Fills the caller's DataSet table LINEARValuesLookup with every linear-values row, sorted by
 * linear_value_id, overriding the base ReadAll.
 */
using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// The linear-values lookup (LINEARValuesLookup).
    /// </summary>
    public class DDLLinearValuesPO : PersistenceObject
    {
        public override void ReadAll(DataSet ds)
        {
            Fill(ds, "LINEARValuesLookup", "select * from linearvalueslookup order by linear_value_id");
        }
    }
}
