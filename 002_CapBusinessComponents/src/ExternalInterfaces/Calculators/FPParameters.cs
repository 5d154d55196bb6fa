namespace Cap.Business.Components.ExternalInterfaces.Calculators
{
    /// <summary>
    /// The figures of one contract's rental calculation: what it takes from the contract row and
    /// what it gives back for it. Rates are annual, in percent; intTerms counts installments.
    /// </summary>
    public struct FPParameters
    {
        public decimal decNFA;
        public decimal decInterestRate;
        public decimal decRVAmount;
        public decimal decConversionRate;
        public decimal decTermCharges;
        public decimal decSubsidyAmount;
        public decimal decSubsidyRate;
        public string strPaymentFrequency;
        public string strRentalMode;
        public int intTerms;
        public CommissionDetail strCommDetail;

        /// <summary>
        /// The dealer commission of the contract.
        /// </summary>
        public struct CommissionDetail
        {
            public decimal decCommission;
            public decimal decCommissionPct;
            public decimal decExtraCommission;
            public decimal decUsedCarComm;
            public string strCommissionType;
        }
    }
}
