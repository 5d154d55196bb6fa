using System.Data;

namespace Cap.Persistence.Components.Quotation
{
    /// <summary>
    /// The drop-down lists of the quotation screen: companies, dealers and product groups.
    /// </summary>
    public class QuotationDDLPO : PersistenceObject
    {
        public void GetAllDDLs(DataSet ds)
        {
            Fill(ds, "Company", "select company_id, company_nme from company order by company_nme");
            Fill(ds, "Dealer", "select business_partner_id, business_partner_nme from business_partner order by business_partner_nme");
            Fill(ds, "ProductGroup", "select fp_group_id, fp_group_dsc from product_group order by fp_group_dsc");
        }
    }
}
