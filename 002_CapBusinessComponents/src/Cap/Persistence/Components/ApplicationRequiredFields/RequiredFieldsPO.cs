using System.Data;

namespace Cap.Persistence.Components.ApplicationRequiredFields
{
    /// <summary>
    /// The fields each application form requires (REQUIRED_FIELDS).
    /// </summary>
    public class RequiredFieldsPO : PersistenceObject
    {
        public override void ReadAll(DataSet ds)
        {
            Fill(ds, "REQUIRED_FIELDS", "select * from required_fields order by form_nme, field_nme");
        }
    }
}
