using System;

namespace Cap.Infrastructure.Entities.Quotation
{
    /// <summary>
    /// The quotation control panel ("QuotationControlPanel", or "ProductType" with the product types).
    /// </summary>
    [Serializable]
    public class QuotationControlPanel : BusinessEntity
    {
    }
}
