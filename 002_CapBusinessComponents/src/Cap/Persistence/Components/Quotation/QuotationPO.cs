using System.Data;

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
        /// The given number, or else the next one of the branch or dealer, as Q{id}-{000001}.
        /// </summary>
        public string GetQuotationNumber(decimal dealerId, string quotationNumber)
        {
            if (quotationNumber != "")
            {
                return quotationNumber;
            }
            return (string)Scalar("insert into quotation_number values (@p0::int, 1) on conflict (bp_branch_id) do update set last_nbr = quotation_number.last_nbr + 1"
                + " returning 'Q' || bp_branch_id || '-' || lpad(last_nbr::text, 6, '0')", dealerId);
        }

        /// <summary>
        /// "Y" when the parameter QUOTATION_MULTI_ASSET says so, otherwise "N".
        /// </summary>
        public string ReadMultiAssetConfiguration()
        {
            return (string)Scalar("select coalesce(max(parameter_value), 'N') from config_parameters where parameter_nme = 'QUOTATION_MULTI_ASSET'");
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
