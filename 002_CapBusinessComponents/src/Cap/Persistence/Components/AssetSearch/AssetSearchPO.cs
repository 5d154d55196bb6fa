using System;
using System.Data;
using Npgsql;

namespace Cap.Persistence.Components.AssetSearch
{
    /// <summary>
    /// Assets (ASSET_LOOKUP) by description, code, dealer and financial product, and the lease
    /// service fee of a model. An empty or null filter matches every asset.
    /// </summary>
    public class AssetSearchPO : PersistenceObject
    {
        /// <summary>
        /// Assets whose descriptions (and model code) start with the given text, ignoring case,
        /// ordered by the column named in sort.
        /// </summary>
        public void SortAsset(string sort, string make, string model, string vehicleType, string subType, string modelCode, DataSet ds)
        {
            Fill(ds, "AssetSearch", "select * from asset_lookup where coalesce(asset_make_dsc, '') ilike coalesce(@p0, '') || '%' and coalesce(asset_model_dsc, '') ilike coalesce(@p1, '') || '%' and coalesce(vehicle_type_dsc, '') ilike coalesce(@p2, '') || '%' and coalesce(vehicle_subtyp_dsc, '') ilike coalesce(@p3, '') || '%' and coalesce(asset_model_cde, '') ilike coalesce(@p4, '') || '%' order by "
                + new NpgsqlCommandBuilder().QuoteIdentifier(sort.ToLower()), make, model, vehicleType, subType, modelCode);
        }

        public override void ReadAll(DataSet ds)
        {
            Fill(ds, "AssetSearch", "select * from asset_lookup order by asset_make_dsc, asset_model_dsc, miocn_id");
        }

        public void SearchAll(string businessPartnerId, string fpType, DataSet ds)
        {
            SearchAsset(businessPartnerId, fpType, null, null, null, null, null, null, null, ds);
        }

        /// <summary>
        /// Assets that the dealer finances today under a financial product of the type (and id),
        /// matching the asset codes.
        /// </summary>
        public void SearchAsset(string businessPartnerId, string fpType, string financialProductId, string makeCode, string brandCode, string modelCode, string miocnId, string vehicleTypeCode, string vehicleSubtypeCode, DataSet ds)
        {
            Fill(ds, "AssetSearch", "select a.* from asset_lookup a where exists (select 1 from dealer_financial_product d join financial_product f on f.financial_product_id = d.financial_product_id where d.asset_make_cde = a.asset_make_cde and d.business_partner_id = coalesce(nullif(@p0, '')::int, d.business_partner_id) and f.fp_type = coalesce(nullif(@p1, ''), f.fp_type) and f.financial_product_id = coalesce(nullif(@p2, '')::int, f.financial_product_id) and current_date between coalesce(d.valid_from_dte, '-infinity') and coalesce(d.valid_to_dte, 'infinity'))"
                + " and (nullif(@p3, '') is null or a.asset_make_cde = @p3) and (nullif(@p4, '') is null or a.asset_brand_cde = @p4) and (nullif(@p5, '') is null or a.asset_model_cde = @p5) and (nullif(@p6, '') is null or a.miocn_id = @p6) and (nullif(@p7, '') is null or a.vehicle_type_cde = @p7) and (nullif(@p8, '') is null or a.vehicle_subtyp_cde = @p8) order by a.asset_make_dsc, a.asset_model_dsc, a.miocn_id",
                businessPartnerId, fpType, financialProductId, makeCode, brandCode, modelCode, miocnId, vehicleTypeCode, vehicleSubtypeCode);
        }

        /// <summary>
        /// The lease service fee of the make and model, 0 when none is set.
        /// </summary>
        public double AssetLeaseServiceFee(string makeCode, string modelCode)
        {
            return Convert.ToDouble(Scalar("select lease_service_fee_amt from asset_lookup where asset_make_cde = @p0 and asset_model_cde = @p1 and lease_service_fee_amt is not null limit 1", makeCode, modelCode));
        }
    }
}
