using System;

namespace Cap.Infrastructure.Entities.LookUp
{
    /// <summary>
    /// The zones of a branch ("ZoneLookUp").
    /// </summary>
    [Serializable]
    public class ZoneDDLEntity : BusinessEntity
    {
    }
}
