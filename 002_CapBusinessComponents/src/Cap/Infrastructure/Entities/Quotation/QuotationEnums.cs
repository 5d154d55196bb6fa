using System;

namespace Cap.Infrastructure.Entities.Quotation
{
    /// <summary>
    /// The enum lists of the quotation screen ("QuotationEnum").
    /// </summary>
    [Serializable]
    public class QuotationEnums : BusinessEntity
    {
    }
}
