using System.Data;

namespace Cap.Persistence.Components.FinancialAnalysis
{
    /// <summary>
    /// The enumerations of the financial analysis (FA_ENUM): worksheet and comment types.
    /// </summary>
    public class FinancialAnalysisEnumPO : PersistenceObject
    {
        public void GetAllEnums(DataSet ds, IDbTransaction tx)
        {
            Fill(ds, "FA_ENUM", "select * from fa_enum order by enum_type, enum_cde");
        }
    }
}
