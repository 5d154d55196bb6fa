using System;

namespace CAP.Business.Contracts.Quotation
{
    /// <summary>
    /// The header of a quotation (QUOTATION_HEADER); APPLICATION_NUMBER is the proposal it was
    /// converted to.
    /// </summary>
    [Serializable]
    public class QUOTATION_HEADER
    {
        public string QUOT_NO { get; set; }
        public DateTime QUOT_DATE { get; set; }
        public string USER_NAME { get; set; }
        public string APPLICATION_NUMBER { get; set; }
        public int? BP_BRANCH_ID { get; set; }
    }
}
