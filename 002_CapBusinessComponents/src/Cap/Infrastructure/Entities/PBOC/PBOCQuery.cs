using System;

namespace Cap.Infrastructure.Entities.PBOC
{
    /// <summary>
    /// The PBOC query of an application: its requests ("PBOC_REQUEST") and responses ("PBOC_RESPONSE").
    /// </summary>
    [Serializable]
    public class PBOCQuery : BusinessEntity
    {
    }
}
