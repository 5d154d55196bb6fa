using System;
using System.Data;

namespace Cap.Persistence.Components.Lookup
{
    /// <summary>
    /// Financial products (product types): those of a group, and those a dealer offers.
    /// </summary>
    public class DDLProductTypePO : PersistenceObject
    {
        public void Read(string productGroupId, DataSet ds, IDbTransaction tx = null)
        {
            Fill(ds, "Product_TypeLookUp", "select * from financial_product where fp_group_id = @p0::int order by financial_product_dsc", productGroupId);
        }

        /// <summary>
        /// The products of the group that the dealer offers on the date for the make, where the
        /// model is one of that make. A null or empty group, product, make or model matches any.
        /// </summary>
        public void Read2(string dealerId, string groupId, string productId, string make, string model, DateTime date, string condition, DataSet ds, IDbTransaction tx)
        {
            ReadOffered("Product_TypeLookUp", dealerId, groupId, productId, make, model, date, ds);
        }

        /// <summary>
        /// As Read2, of any group.
        /// </summary>
        public void ReadFilter2(string dealerId, string productId, string make, string model, DateTime date, string condition, DataSet ds, IDbTransaction tx)
        {
            ReadOffered("FilteredFPs", dealerId, null, productId, make, model, date, ds);
        }

        private static void ReadOffered(string table, string dealerId, string groupId, string productId, string make, string model, DateTime date, DataSet ds)
        {
            Fill(ds, table, "select f.* from financial_product f where (nullif(@p1, '') is null or f.fp_group_id = nullif(@p1, '')::int) and f.financial_product_id = coalesce(nullif(@p2, '')::int, f.financial_product_id)"
                + " and exists (select 1 from dealer_financial_product d join asset_lookup a on a.asset_make_cde = d.asset_make_cde where d.financial_product_id = f.financial_product_id and d.business_partner_id = @p0::int"
                + " and d.asset_make_cde = coalesce(nullif(@p3, ''), d.asset_make_cde) and a.asset_model_cde = coalesce(nullif(@p4, ''), a.asset_model_cde) and @p5::date between coalesce(d.valid_from_dte, '-infinity') and coalesce(d.valid_to_dte, 'infinity'))"
                + " order by f.financial_product_dsc", dealerId, groupId, productId, make, model, date);
        }
    }
}
