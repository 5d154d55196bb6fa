using System;

namespace CAP.Business.Contracts.Quotation
{
    /// <summary>
    /// A rental of a quotation's asset (QUOTATION_RENTAL_DETAIL).
    /// </summary>
    [Serializable]
    public class QUOTATION_RENTAL_DETAIL
    {
        public string QUOT_NO { get; set; }
        public int ASSET_SEQ { get; set; }
        public int RENTAL_SEQ { get; set; }
    }
}
