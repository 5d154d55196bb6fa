using System;
using System.Collections.Generic;

namespace CAP.Business.Contracts.Quotation
{
    /// <summary>
    /// A quotation with its assets and their rentals, one list for each table; every item has a
    /// QUOT_NO, which QuotationBO stamps on them all.
    /// </summary>
    [Serializable]
    public class QuotationEntity
    {
        public List<QUOTATION_HEADER> QUOTATION_HEADER { get; set; } = new List<QUOTATION_HEADER>();
        public List<QUOTATION_DETAIL> QUOTATION_DETAIL { get; set; } = new List<QUOTATION_DETAIL>();
        public List<QUOTATION_RENTAL_DETAIL> QUOTATION_RENTAL_DETAIL { get; set; } = new List<QUOTATION_RENTAL_DETAIL>();
    }
}
