using System;

namespace Cap.Infrastructure.Entities.LookUp
{
    /// <summary>
    /// The product types of a group ("Product_TypeLookUp").
    /// </summary>
    [Serializable]
    public class ProductTypeDDLEntity : BusinessEntity
    {
    }
}
