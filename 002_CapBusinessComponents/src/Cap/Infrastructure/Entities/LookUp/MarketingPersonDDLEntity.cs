using System;

namespace Cap.Infrastructure.Entities.LookUp
{
    /// <summary>
    /// The marketing persons of a zone ("MarketingPersonLookUp").
    /// </summary>
    [Serializable]
    public class MarketingPersonDDLEntity : BusinessEntity
    {
    }
}
