using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// An application (APPLICATION); BANK_DD_CHANGE asks the save to replace its direct-debit bank rows.
    /// </summary>
    [Serializable]
    public class APPLICATION
    {
        public string APPLICATION_NUMBER { get; set; }
        public string STATUS_CODE { get; set; }
        public string USER_NAME { get; set; }
        public int? BUSINESS_PARTNER_ID { get; set; }
        public bool IsBUSINESS_PARTNER_IDNull { get { return BUSINESS_PARTNER_ID == null; } }
        public bool BANK_DD_CHANGE { get; set; }
    }
}
