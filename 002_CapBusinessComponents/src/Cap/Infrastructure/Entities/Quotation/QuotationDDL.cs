using System;

namespace Cap.Infrastructure.Entities.Quotation
{
    /// <summary>
    /// The drop-down lists of the quotation screen (Company, Dealer, ProductGroup).
    /// </summary>
    [Serializable]
    public class QuotationDDL : BusinessEntity
    {
    }
}
