using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// Field investigators (Field_Investigator).
    /// </summary>
    public class DDLFieldInvestigatorPO : PersistenceObject
    {
        /// <summary>
        /// The field investigators of the application's branch, the closest ones to it.
        /// </summary>
        public void Read_Closest_FI(string applicationNumber, DataSet ds)
        {
            Fill(ds, "Field_Investigator", "select f.* from field_investigator f join application a on a.bp_branch_id = f.bp_branch_id where a.application_number = @p0 order by f.fi_nme", applicationNumber);
        }
    }
}
