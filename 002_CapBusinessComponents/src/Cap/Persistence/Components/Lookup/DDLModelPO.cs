using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// The models of ASSET_LOOKUP with their makes.
    /// </summary>
    public class DDLModelPO : PersistenceObject
    {
        public void ReadAll(DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "Model", "select distinct asset_model_cde, asset_model_dsc, asset_make_cde from asset_lookup where asset_model_cde is not null order by asset_model_dsc");
        }
    }
}
