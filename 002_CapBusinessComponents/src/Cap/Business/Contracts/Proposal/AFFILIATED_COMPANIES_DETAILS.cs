using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// A company affiliated with a dealer, with its details (AFFILIATED_COMPANIES_DETAILS).
    /// </summary>
    [Serializable]
    public class AFFILIATED_COMPANIES_DETAILS
    {
        public int DEALERID { get; set; }
        public int COMPANY_ID { get; set; }
        public string COMPANY_NME { get; set; }
        public string REGISTRATION_NO { get; set; }
    }
}
