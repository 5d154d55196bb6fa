using System;

namespace Cap.Infrastructure.Entities.LookUp
{
    /// <summary>
    /// The models drop-down list ("Model").
    /// </summary>
    [Serializable]
    public class ModelDDLEntity : BusinessEntity
    {
    }
}
