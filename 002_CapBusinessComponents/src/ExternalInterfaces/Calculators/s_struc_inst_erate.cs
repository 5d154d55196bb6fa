namespace Cap.Business.Components.ExternalInterfaces.Calculators
{
    /// <summary>
    /// One band of structured installments: the amount paid at each installment sterm..eterm.
    /// </summary>
    public struct s_struc_inst_erate
    {
        public int sterm;
        public int eterm;
        public decimal amount;
        public decimal nfaPCT;
        public bool fCalculate;
    }
}
