using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// A company affiliated with a dealer (view AFFILIATED_COMPANY_LOOKUP).
    /// </summary>
    [Serializable]
    public class AFFILIATED_COMPANY_LOOKUP
    {
        public int DEALERID { get; set; }
        public int COMPANY_ID { get; set; }
        public string COMPANY_NME { get; set; }
    }
}
