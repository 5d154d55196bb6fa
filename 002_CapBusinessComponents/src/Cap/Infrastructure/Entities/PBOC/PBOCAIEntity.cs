using System;

namespace Cap.Infrastructure.Entities.PBOC
{
    /// <summary>
    /// The applicants a PBOC query asks about (table "PBOC_PREREQUISITES").
    /// </summary>
    [Serializable]
    public class PBOCAIEntity : BusinessEntity
    {
    }
}
