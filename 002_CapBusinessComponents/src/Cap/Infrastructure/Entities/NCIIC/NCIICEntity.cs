using System;
using Cap.Infrastructure.Entities.TypedDataSets.NCIIC;

namespace Cap.Infrastructure.Entities.NCIIC
{
    /// <summary>
    /// NCIIC check results (NCIIC_RESPONSE), one row per ID card number and name.
    /// </summary>
    [Serializable]
    public class NCIICEntity : BusinessEntity
    {
        public NCIICEntity()
        {
            ds.Tables.Add(new NCIIC_RESPONSEDataTable());
        }

        public NCIIC_RESPONSEDataTable NCIICResponse
        {
            get { return (NCIIC_RESPONSEDataTable)ds.Tables["NCIIC_RESPONSE"]; }
        }
    }
}
