using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// A contract-system contract in which an applicant has exposure (CMSEXPOSURE).
    /// </summary>
    [Serializable]
    public class CMSEXPOSURE
    {
        public string APPLICATION_NUMBER { get; set; }
        public decimal IDENTIFICATION_CODE { get; set; }
        public int LINE_NBR { get; set; }
        public string EXP_APPLICATION_NUMBER { get; set; }
        public string FACILITY_TYPE_IND { get; set; }
    }
}
