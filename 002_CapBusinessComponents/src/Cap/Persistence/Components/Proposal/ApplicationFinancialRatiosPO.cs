using System.Data;

namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The financial ratios of an application (APPLICATION_FINANCIALRATIOS).
    /// </summary>
    public class ApplicationFinancialRatiosPO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "APPLICATION_FINANCIALRATIOS", "select * from application_financialratios where application_number = @p0", applicationNumber);
        }

        /// <summary>
        /// Writes the added rows.
        /// </summary>
        public override void Insert(DataSet ds)
        {
            Save(ds, "APPLICATION_FINANCIALRATIOS", DataViewRowState.Added);
        }

        /// <summary>
        /// Writes the changed and deleted rows.
        /// </summary>
        public override void Update(DataSet ds)
        {
            Save(ds, "APPLICATION_FINANCIALRATIOS", DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted);
        }
    }
}
