using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// The make of a model (ASSET_LOOKUP).
    /// </summary>
    public class DDLMakePO : PersistenceObject
    {
        public void Read(string modelCode, DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "Make", "select distinct asset_make_cde, asset_make_dsc from asset_lookup where asset_model_cde = @p0", modelCode);
        }
    }
}
