using System;

namespace CAP.Business.Contracts.WorkQueue
{
    /// <summary>
    /// One phone ("P") or fax ("F") verification of an applicant (PHONEVERIFICATION).
    /// </summary>
    [Serializable]
    public class PhoneVerification
    {
        public string APPLICATION_NUMBER { get; set; }
        public decimal IDENTIFICATION_CODE { get; set; }
        public decimal IDENTIFICATION_NUMBER { get; set; }
        public string PHONE_TYPE { get; set; }
        public string PHONE_NUMBER { get; set; }
        public string VERIFIED_IND { get; set; }
        public string REMARKS { get; set; }
    }
}
