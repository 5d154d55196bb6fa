using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// A financial figure of an applicant by code and request type (APPLICANT_FINANCIALS).
    /// </summary>
    [Serializable]
    public class Applicant_Financials
    {
        public string APPLICATION_NUMBER { get; set; }
        public int REQUEST_TYPE { get; set; }
        public decimal IDENTIFICATION_CODE { get; set; }
        public string CODE { get; set; }
        public decimal? VALUE { get; set; }
    }
}
