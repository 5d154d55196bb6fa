using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// A direct-debit bank account of an application (BANK_DD), one per UNION_PAY_IND.
    /// </summary>
    [Serializable]
    public class BANK_DD
    {
        public string APPLICATION_NUMBER { get; set; }
        public decimal? IDENTIFICATION_CODE { get; set; }
        public string UNION_PAY_IND { get; set; }
        public string BANK_NAME { get; set; }
        public string ACCOUNT_NUMBER { get; set; }
    }
}
