/*
 * Integration tests run ProposalDDLEnumBO against the database and check the proposal screen's
 * drop-down data. They cover the full lists and the parent-to-child cascades: company to branch to
 * zone to marketing person, dealer to showroom, model to make and group to product. They also
 * check which financial products a dealer offers for a make, model and date. The constructor
 * reseeds a small fixture keyed by IDs 1301 to 1373 and 'PDL' codes, and every assertion filters
 * or reads only those rows.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Components.Proposal;
using Cap.Infrastructure.Entities.Proposal;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ProposalDDLTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this batch runs before every test.
        /// Deleting first keeps the inserts from hitting duplicate keys when rows are left from an
        /// earlier run. The three dealer products get different validity windows and groups so that
        /// each date and group filter below picks out its own product.
        /// </summary>
        public ProposalDDLTests()
        {
            DatabaseFixture.Execute(@"
                delete from company where company_id between 1301 and 1302;
                delete from branch where bp_branch_id between 1311 and 1313;
                delete from user_branch where workflow_login_nme = 'pdl.u';
                delete from zone where zone_id = 1321;
                delete from marketing_person where marketing_person_id = 1331;
                delete from business_partner where business_partner_id = 1341;
                delete from showroom where showroom_id = 1351;
                delete from product_group where fp_group_id = 1361;
                delete from financial_product where financial_product_id between 1371 and 1373;
                delete from dealer_financial_product where business_partner_id = 1341;
                delete from asset_lookup where miocn_id like 'PDL-%';
                delete from proposal_enum where enum_typ = 'PDL';
                delete from document_list where document_cde like 'PDL-%';
                delete from document_list_header where application_number = 'PDL-APP';
                insert into company values (1301, 'PDL Co'), (1302, 'PDL Other Co');
                insert into branch values (1311, 1301, 'North'), (1312, 1301, 'East'), (1313, 1302, 'Far');
                insert into user_branch values ('pdl.u', 1311), ('pdl.u', 1313);
                insert into zone values (1321, 1311, 'Harbour');
                insert into marketing_person values (1331, 1321, 'Ma Li');
                insert into business_partner values (1341, 'PDL Motors');
                insert into showroom values (1351, 1341, 'Downtown');
                insert into product_group values (1361, 'PDL Retail');
                insert into financial_product (financial_product_id, financial_product_dsc, fp_type, fp_group_id) values
                    (1371, 'PDL Lease', 'L', 1361), (1372, 'PDL Hire purchase', 'H', 1361), (1373, 'PDL Fleet', 'L', null);
                insert into dealer_financial_product (business_partner_id, financial_product_id, asset_make_cde, valid_from_dte, valid_to_dte) values
                    (1341, 1371, 'PDLMK', '2031-01-01', '2031-12-31'), (1341, 1372, 'PDLMK', '2032-01-01', null), (1341, 1373, 'PDLMK', null, null);
                insert into asset_lookup (miocn_id, asset_make_cde, asset_make_dsc, asset_model_cde, asset_model_dsc) values ('PDL-1', 'PDLMK', 'Pdl Make', 'PDLMD', 'Pdl Model');
                insert into proposal_enum values ('PDL', 'N', 'New');
                insert into document_list (document_cde, document_dsc) values ('PDL-D1', 'Passport'), ('PDL-D2', 'Licence');
                insert into document_list_header (application_number, document_cde) values ('PDL-APP', 'PDL-D2');");
        }

        /// <summary>
        /// Projects one column to strings, keeping the row order DataTable.Select returns; an empty
        /// filter selects every row. Because the expected arrays are ordered, each assertion also
        /// checks order.
        /// </summary>
        private static string[] Column(DataTable table, string column, string filter = "")
        {
            return table.Select(filter).Select(r => Convert.ToString(r[column])).ToArray();
        }

        [Fact]
        public void ProposalScreenListsAndCascadesAreRead()
        {
            using (ProposalDDLEnumBO ddl = new ProposalDDLEnumBO())
            {
                DataSet all = ddl.GetAllDDLLists().DataSource;
                Assert.Equal(new[] { "PDL Co" }, Column(all.Tables["Company"], "company_nme", "company_id = 1301"));
                Assert.Equal(new[] { "PDL Motors" }, Column(all.Tables["Dealer"], "business_partner_nme", "business_partner_id = 1341"));
                Assert.Equal(new[] { "PDL Retail" }, Column(all.Tables["ProductGroup"], "fp_group_dsc", "fp_group_id = 1361"));

                // Company 1301 owns branches 1311 and 1312; branch 1313 belongs to company 1302
                // and must not appear. East comes first although North was inserted first. Each
                // following call takes the parent seeded just above it.
                Assert.Equal(new[] { "East", "North" }, Column(ddl.GetBranchesByCompany("1301").DataSource.Tables["Branch"], "branch_nme"));
                Assert.Equal(new[] { "Harbour" }, Column(ddl.GetZonesByBranch("1311").DataSource.Tables["Zone"], "zone_nme"));
                Assert.Equal(new[] { "Ma Li" }, Column(ddl.GetMarketingPersonByZone("1321").DataSource.Tables["MarketingPerson"], "marketing_person_nme"));
                Assert.Equal(new[] { "Downtown" }, Column(ddl.GetShowroomsByDealer("1341").DataSource.Tables["Showroom"], "showroom_nme"));

                ProposalDDLEntity entity = new ProposalDDLEntity();
                // Both calls write into the same entity, each adding its own table. The make comes
                // from the asset_lookup row whose model code is PDLMD.
                ddl.GetMake(entity, "PDLMD");
                ddl.GetProductType(entity, "1361");
                Assert.Equal(new[] { "PDLMK" }, Column(entity.DataSource.Tables["Make"], "asset_make_cde"));
                // Group 1361 holds products 1371 and 1372; 1373 has a null group and is left out.
                Assert.Equal(new[] { "PDL Hire purchase", "PDL Lease" }, Column(entity.DataSource.Tables["Product_TypeLookUp"], "financial_product_dsc"));

                Assert.Equal(new[] { "New" }, Column(ddl.GetAllEnumLists().DataSource.Tables["ProposalEnum"], "enum_dsc", "enum_typ = 'PDL'"));
                Assert.Equal(new[] { "PDLMK" }, Column(ddl.GetAllModels().DataSource.Tables["Model"], "asset_make_cde", "asset_model_cde = 'PDLMD'"));
                // Without an application number every document is listed, hence the filter. With
                // PDL-APP only PDL-D2 comes back, the one code in that application's header rows.
                Assert.Equal(new[] { "PDL-D1", "PDL-D2" }, Column(ddl.GetDocument().DataSource.Tables["Document"], "document_cde", "document_cde like 'PDL-%'"));
                Assert.Equal(new[] { "PDL-D2" }, Column(ddl.GetDocument("PDL-APP").DataSource.Tables["Document"], "document_cde"));
            }
        }

        [Fact]
        public void UserBranchesAndTheProductsADealerOffersOnADateAreRead()
        {
            using (ProposalDDLEnumBO ddl = new ProposalDDLEnumBO())
            {
                // The user is linked to branches 1311 and 1313, and only 1311 belongs to company
                // 1301. Branch 1312 is not among the user's branches, and passing it returns no
                // rows.
                Assert.Equal(new[] { "North" }, Column(ddl.GetBranches("1301", "pdl.u", "").Table, "branch_nme"));
                Assert.Empty(ddl.GetBranches("1301", "pdl.u", "1312").Table.Rows);

                // The date lies inside the 1371 row's from-to range and before 1372's start.
                // Product 1373 has no group, so filtering on 1361 drops it. Only 1371 remains.
                Assert.Equal(new[] { "1371" }, Column(ddl.GetFPs("1341", "1361", "", "PDLMK", "PDLMD", new DateTime(2031, 6, 1), "N").Table, "financial_product_id"));
                // With make and model empty and a date in 1372's open-ended range, 1371 has
                // expired and 1373 is outside the group, so only 1372 is returned.
                Assert.Equal(new[] { "1372" }, Column(ddl.GetFPsCopy("1341", "1361", "", "", "", new DateTime(2032, 6, 1), "N").Table, "financial_product_id"));
                // Without a group filter, 1373, which has null validity dates, is returned
                // alongside 1372, in the order asserted.
                Assert.Equal(new[] { "1373", "1372" }, Column(ddl.GetFilteredFPsCopy("1341", "", "PDLMK", "PDLMD", new DateTime(2032, 6, 1), "N").Table, "financial_product_id"));
                Assert.Equal(new[] { "1373" }, Column(ddl.GetFilteredFPsCopy("1341", "1373", "PDLMK", "", new DateTime(2032, 6, 1), "N").Table, "financial_product_id"));
                // No asset_lookup row pairs make PDLMK with model OTHER, so no product is
                // returned.
                Assert.Empty(ddl.GetFPs("1341", "1361", "", "PDLMK", "OTHER", new DateTime(2031, 6, 1), "N").Table.Rows);
            }
        }
    }
}
