using System;

namespace CAP.Business.Contracts.Quotation
{
    /// <summary>
    /// An asset of a quotation (QUOTATION_DETAIL).
    /// </summary>
    [Serializable]
    public class QUOTATION_DETAIL
    {
        public string QUOT_NO { get; set; }
        public int ASSET_SEQ { get; set; }
    }
}
