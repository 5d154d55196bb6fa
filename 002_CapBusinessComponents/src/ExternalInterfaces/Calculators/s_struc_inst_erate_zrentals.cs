namespace Cap.Business.Components.ExternalInterfaces.Calculators
{
    /// <summary>
    /// One step of a structured-rental chart: its installments sterm..eterm, its share of the
    /// financed amount in percent and its zero-rental installments zsterm..zeterm (0 for none).
    /// </summary>
    public struct s_struc_inst_erate_zrentals
    {
        public int sterm;
        public int eterm;
        public int zsterm;
        public int zeterm;
        public decimal nfa_pct;
    }
}
