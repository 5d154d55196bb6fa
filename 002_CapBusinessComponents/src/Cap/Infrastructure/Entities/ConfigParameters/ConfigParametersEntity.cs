using System;

namespace Cap.Infrastructure.Entities.ConfigParameters
{
    /// <summary>
    /// Configuration parameters.
    /// </summary>
    [Serializable]
    public class ConfigParametersEntity : BusinessEntity
    {
    }
}
