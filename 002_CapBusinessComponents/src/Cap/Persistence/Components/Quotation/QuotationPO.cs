using System.Data;
using Cap.Persistence.Components.Proposal;

namespace Cap.Persistence.Components.Quotation
{
    /// <summary>
    /// Quotations (QUOTATION_HEADER with QUOTATION_DETAIL and QUOTATION_RENTAL_DETAIL), their
    /// numbers and the multi-asset setting.
    /// </summary>
    public class QuotationPO : PersistenceObject
    {
        private static readonly string[] Tables = { "QUOTATION_HEADER", "QUOTATION_DETAIL", "QUOTATION_RENTAL_DETAIL" };

        /// <summary>
        /// A new number of the branch or dealer, or the next revision of the given number, as
        /// QuotationToProposalConverter issues them.
        /// </summary>
        public string GetQuotationNumber(decimal dealerId, string quotationNumber)
        {
            using (QuotationToProposalConverter converter = new QuotationToProposalConverter())
            {
                return quotationNumber == "" ? converter.GetQuotationNo(dealerId.ToString()) : converter.GetQuotationNo(quotationNumber, dealerId.ToString());
            }
        }

        /// <summary>
        /// The MULTI_ASSET setting ("Y" or "N"); "N" when none is set.
        /// </summary>
        public string ReadMultiAssetConfiguration()
        {
            return (string)Scalar("select coalesce(max(parameter_value), 'N') from config_parameters where parameter_nme = 'MULTI_ASSET'");
        }

        public override void Read(string quotationNumber, DataSet ds)
        {
            foreach (string table in Tables)
            {
                Fill(ds, table, "select * from " + table + " where quot_no = @p0", quotationNumber);
            }
        }

        public override void Insert(DataSet ds)
        {
            Update(ds);
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of the three tables.
        /// </summary>
        public override void Update(DataSet ds)
        {
            foreach (string table in Tables)
            {
                Save(ds, table, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted);
            }
        }
    }
}
