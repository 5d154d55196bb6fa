namespace Cap.Persistence.Components.FinancialAnalysis
{
    /// <summary>
    /// Financial-analysis statuses.
    /// </summary>
    public class FinancialAnalysisStatusPO : PersistenceObject
    {
    }
}
