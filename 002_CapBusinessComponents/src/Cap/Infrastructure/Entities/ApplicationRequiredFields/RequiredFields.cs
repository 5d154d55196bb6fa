using System;
using System.Data;

namespace Cap.Infrastructure.Entities.ApplicationRequiredFields
{
    /// <summary>
    /// The fields each application form requires (table "REQUIRED_FIELDS").
    /// </summary>
    [Serializable]
    public class RequiredFields : BusinessEntity
    {
        public RequiredFields(DataSet dataSet)
        {
            ds = dataSet;
        }
    }
}
