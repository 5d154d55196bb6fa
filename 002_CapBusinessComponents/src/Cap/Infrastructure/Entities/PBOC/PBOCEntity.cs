using System;

namespace Cap.Infrastructure.Entities.PBOC
{
    /// <summary>
    /// The PBOC (credit bureau) data of an application's applicants (table "PBOC").
    /// </summary>
    [Serializable]
    public class PBOCEntity : BusinessEntity
    {
    }
}
