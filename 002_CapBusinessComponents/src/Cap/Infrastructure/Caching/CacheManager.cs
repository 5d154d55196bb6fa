using System.Data;
using Cap.Persistence.Components.Lookup;

namespace Cap.Infrastructure.Caching
{
    /// <summary>
    /// The dealer and financial-product lookups, read once from the database and kept; their rows
    /// are Unchanged.
    /// </summary>
    public class CacheManager
    {
        public static readonly CacheManager lookups = new CacheManager();

        private readonly DataSet ds = new DataSet();

        private CacheManager()
        {
            new CacheLookUpPO().ReadAll(ds);
        }

        /// <summary>
        /// The dealers (BUSINESS_PARTNER_ID, LEGAL_STATUS_CDE).
        /// </summary>
        public DataView GetDealerLookUpDataView(string filter, string sort, DataViewRowState state)
        {
            return new DataView(ds.Tables["DealerLookUp"], filter, sort, state);
        }

        /// <summary>
        /// The financial products with their group and rental configuration.
        /// </summary>
        public DataView GetProductTypeAllLookUpDataView(string filter, string sort, DataViewRowState state)
        {
            return new DataView(ds.Tables["ProductTypeAllLookUp"], filter, sort, state);
        }
    }
}
