/*
 * Tests AssetSearchBO over three seeded assets. Dealer 9501 is linked to products 9501 ("L") and
 * 9502 ("H") by make, and one 9502 link for make AMK1 carries a 2020 date. Searches by dealer and
 * product type, by every code filter, and by sort column with text filters are checked, along with
 * the lease service fee per make and model.
 */
using System.Data;
using System.Linq;
using Cap.Business.Components.AssetSearch;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class AssetSearchTests
    {
        public AssetSearchTests()
        {
            // AST-2 has null body type and fee values, which the fee lookup below depends on.
            DatabaseFixture.Execute(@"
                delete from asset_lookup where miocn_id like 'AST%';
                insert into asset_lookup values
                    ('AST-1', 'AMK1', 'Astra', 'AB1', 'Astra Cars', 'AMD1', 'Zeta', 'CAR', 'Car', 'SED', 'Sedan', 1500),
                    ('AST-2', 'AMK1', 'Astra', 'AB1', 'Astra Cars', 'AMD2', 'Alpha', 'CAR', 'Car', null, null, null),
                    ('AST-3', 'AMK2', 'Astro', 'AB2', 'Astro Trucks', 'AMD3', 'Hauler', 'TRK', 'Truck', 'PIK', 'Pickup', 800);
                delete from financial_product where financial_product_id in (9501, 9502);
                insert into financial_product values (9501, 'Lease', 'L'), (9502, 'Hire purchase', 'H');
                delete from dealer_financial_product where business_partner_id = 9501;
                insert into dealer_financial_product values (9501, 9501, 'AMK1', null, null), (9501, 9502, 'AMK2', null, null), (9501, 9502, 'AMK1', null, '2020-12-31');");
        }

        /// <summary>
        /// Only AST rows are kept, so other assets in the shared table cannot change the results.
        /// </summary>
        private static string[] Ids(DataSet ds)
        {
            return ds.Tables["AssetSearch"].Rows.Cast<DataRow>().Select(r => (string)r["miocn_id"]).Where(id => id.StartsWith("AST")).ToArray();
        }

        [Fact]
        public void AssetsAreFoundByDealerProductCodesAndDescriptions()
        {
            using (AssetSearchBO assets = new AssetSearchBO())
            {
                // The expected order follows make description, then model description: Astra
                // Alpha, Astra Zeta, Astro Hauler.
                Assert.Equal(new[] { "AST-2", "AST-1", "AST-3" }, Ids(assets.ReadAllAssets().DataSource));
                Assert.Equal(new[] { "AST-2", "AST-1" }, Ids(assets.SearchAllAssets("9501", "L").DataSource));
                // Product "H" is linked to AMK2 and also to AMK1 through the dated link. Only
                // AST-3 is expected, so the dated AMK1 link adds nothing.
                Assert.Equal(new[] { "AST-3" }, Ids(assets.SearchAllAssets("9501", "H").DataSource));
                Assert.Equal(new[] { "AST-3" }, Ids(assets.SearchAssets("9501", "", "9502", "", "", "", "", "TRK", "").DataSource));
                // Type "L" is linked only to make AMK1, so asking for AMK2 under it finds nothing.
                Assert.Empty(Ids(assets.SearchAssets("9501", "L", "", "AMK2", "", "", "", "", "").DataSource));
                Assert.Equal(new[] { "AST-1" }, Ids(assets.SearchAssets("", "", "", "", "AB1", "AMD1", "AST-1", "CAR", "SED").DataSource));

                // The lowercase "astra" and "car" still find the Astra cars, so these text filters
                // ignore case.
                Assert.Equal(new[] { "AST-1", "AST-2" }, Ids(assets.SortAssetList("MIOCN_ID", "astra", null, "car", "", "").DataSource));
                // "Al" matches only the model Alpha, and the last argument "AMD" matches the model
                // codes of both Astra cars.
                Assert.Equal(new[] { "AST-2" }, Ids(assets.SortAssetList("ASSET_MODEL_DSC", "", "Al", "", "", "AMD").DataSource));

                Assert.Equal(1500d, assets.AssetLeaseServiceFee("AMK1", "AMD1"));
                // AST-2's null fee comes back as 0.
                Assert.Equal(0d, assets.AssetLeaseServiceFee("AMK1", "AMD2"));
            }
        }
    }
}
