using System;

namespace Cap.Infrastructure.Entities.LookUp
{
    /// <summary>
    /// Assets (vehicle models) found by a search ("AssetSearch").
    /// </summary>
    [Serializable]
    public class AssetSearch : BusinessEntity
    {
    }
}
