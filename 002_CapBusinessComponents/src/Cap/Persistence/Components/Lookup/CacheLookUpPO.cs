using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// The lookups the cache keeps: the dealers (DealerLookUp) and the financial products
    /// (ProductTypeAllLookUp).
    /// </summary>
    public class CacheLookUpPO : PersistenceObject
    {
        public override void ReadAll(DataSet ds)
        {
            Fill(ds, "DealerLookUp", "select business_partner_id, legal_status_cde from business_partner");
            Fill(ds, "ProductTypeAllLookUp", "select * from financial_product");
        }
    }
}
