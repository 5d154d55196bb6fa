using System;

namespace CAP.Business.Contracts.WorkQueue
{
    /// <summary>
    /// The print data of an application: applicant, approved and delivered asset, contract dates
    /// and DD bank (view ContractPrintingEntity).
    /// </summary>
    [Serializable]
    public class ContractPrintingEntity
    {
        public string APPLICATION_NUMBER { get; set; }
        public string APPLICANT_NME { get; set; }
        public string ASSET_MODEL_CDE { get; set; }
        public string MODEL_CDE { get; set; }
        public string VIN_NUMBER { get; set; }
        public string ENGINE_NUMBER { get; set; }
        public DateTime? CONTRACT_DTE { get; set; }
        public DateTime? FIRST_INSTALLMENT_DTE { get; set; }
        public string UNION_PAY_IND { get; set; }
        public string BANK_NAME { get; set; }
        public string ACCOUNT_NUMBER { get; set; }
        public string ACCOUNT_NAME { get; set; }
    }
}
