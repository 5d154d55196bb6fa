/*
 * Exercises QuotationBO against seeded reference data: quotation numbering, and inserting, reading
 * and updating a quotation both as a typed DataSet and as contract objects. It also covers
 * converting a quotation to a proposal and the screen's lookup lists. The constructor deletes
 * every row these tests create, including the number_sequence keys, so each numbering sequence
 * restarts at 000001 and the expected numbers stay fixed. It then seeds one linked chain of
 * company, branches, zone, marketing person, dealer, showroom, product group and product, whose
 * ids the lookup tests query by.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Components.Quotation;
using Cap.Infrastructure.Entities.Quotation;
using CAP.Business.Contracts.Quotation;
using Xunit;
using QuotationContract = CAP.Business.Contracts.Quotation.QuotationEntity;

namespace Cap.Tests
{
    [Collection("Database")]
    public class QuotationTests
    {
        public QuotationTests()
        {
            DatabaseFixture.Execute(@"
                delete from quotation_header where quot_no like 'Q19%' or quot_no like 'QQTN%' or quot_no like 'QTN%';
                delete from quotation_detail where quot_no like 'Q19%' or quot_no like 'QQTN%';
                delete from quotation_rental_detail where quot_no like 'Q19%' or quot_no like 'QQTN%';
                delete from number_sequence where seq_key like 'Q19%' or seq_key like 'QQTN%' or seq_key = 'PQTN';
                delete from application where application_number like 'PQTN%';
                delete from company where company_id = 1911;
                delete from branch where bp_branch_id between 1912 and 1913;
                delete from zone where zone_id = 1914;
                delete from marketing_person where marketing_person_id = 1915;
                delete from business_partner where business_partner_id = 1916;
                delete from showroom where showroom_id = 1917;
                delete from product_group where fp_group_id = 1918;
                delete from financial_product where financial_product_id = 1919;
                delete from quotation_enum where enum_typ = 'QTN';
                insert into company values (1911, 'QTN Co');
                insert into branch values (1912, 1911, 'West'), (1913, 1911, 'South');
                insert into zone values (1914, 1912, 'Bay');
                insert into marketing_person values (1915, 1914, 'Wu Fei');
                insert into business_partner (business_partner_id, business_partner_nme, legal_status_cde) values (1916, 'QTN Motors', 'LTD');
                insert into showroom values (1917, 1916, 'Airport');
                insert into product_group values (1918, 'QTN Retail');
                insert into financial_product (financial_product_id, financial_product_dsc, fp_group_id) values (1919, 'QTN Lease', 1918);
                insert into quotation_enum values ('QTN', 'R', 'Residual');");
        }

        /// <summary>
        /// Returns one column's values from the rows that match filter; the empty default filter
        /// lets DataTable.Select return every row.
        /// </summary>
        private static object[] Column(DataTable table, string column, string filter = "")
        {
            return table.Select(filter).Select(r => r[column]).ToArray();
        }

        [Fact]
        public void QuotationsAreNumberedPerDealerOrBranchAndTheMultiAssetSettingIsRead()
        {
            using (QuotationBO bo = new QuotationBO())
            {
                // Each id keeps its own counter: 1921 goes 000001 then 000002, while 1922 starts
                // at 000001. Passing an existing number yields that number with an -R1 suffix
                // instead of a new sequence value.
                Assert.Equal(new[] { "Q1921-000001", "Q1921-000002", "Q1922-000001", "Q1921-000001-R1" },
                    new[] { bo.GetQuotationNumber(1921, ""), bo.GetQuotationNumber(1921, ""), bo.GetQuotationNumber(1922, ""), bo.GetQuotationNumber(1921, "Q1921-000001") });
                Assert.Equal("Y", bo.ReadMultiAssetConfiguration());
            }
        }

        [Fact]
        public void AQuotationDataSetIsNumberedInsertedReadAndUpdated()
        {
            Cap.Infrastructure.Entities.Quotation.QuotationEntity quote = new Cap.Infrastructure.Entities.Quotation.QuotationEntity();
            DataRow header = quote.QuotationHeader.NewRow();
            // "-1" is the placeholder number that Insert replaces; branch 1923 supplies the digits
            // of the assigned number, Q1923-000001.
            header["QUOT_NO"] = "-1";
            header["USER_NAME"] = "qtn.u";
            header["BP_BRANCH_ID"] = 1923m;
            quote.QuotationHeader.Rows.Add(header);
            // Detail and rental rows start with a null quotation number; the read-back assertions
            // below expect Insert to fill each one with the new number.
            quote.QuotationDetail.Rows.Add(null, 1);
            quote.QuotationRentalDetail.Rows.Add(null, 1, 1);
            quote.QuotationRentalDetail.Rows.Add(null, 1, 2);
            using (QuotationBO bo = new QuotationBO())
            {
                Assert.Equal("Q1923-000001", bo.Insert(quote));
                Cap.Infrastructure.Entities.Quotation.QuotationEntity read = bo.Read("Q1923-000001");
                // QUOT_DATE is expected to be today's date, although the header never sets it.
                Assert.Equal(new object[] { "qtn.u", DateTime.Today }, new object[] { read.QuotationHeader[0]["USER_NAME"], read.QuotationHeader[0].QUOT_DATE.Date });
                Assert.Equal(new object[] { "Q1923-000001" }, Column(read.QuotationDetail, "QUOT_NO"));
                Assert.Equal(new object[] { "Q1923-000001", "Q1923-000001" }, Column(read.QuotationRentalDetail, "QUOT_NO"));

                // Update must both change the existing header and insert the newly added detail
                // row, giving asset sequences 1 and 2 on re-read.
                read.QuotationHeader[0]["USER_NAME"] = "qtn.v";
                read.QuotationDetail.Rows.Add("Q1923-000001", 2);
                bo.Update(read);
                read = bo.Read("Q1923-000001");
                Assert.Equal("qtn.v", read.QuotationHeader[0]["USER_NAME"]);
                Assert.Equal(new object[] { 1, 2 }, Column(read.QuotationDetail, "ASSET_SEQ"));
            }
        }

        [Fact]
        public void AQuotationAsContractObjectsIsNumberedInsertedReadAndUpdated()
        {
            QuotationContract quote = new QuotationContract();
            quote.QUOTATION_HEADER.Add(new QUOTATION_HEADER { USER_NAME = "qtn.u" });
            quote.QUOTATION_DETAIL.Add(new QUOTATION_DETAIL { ASSET_SEQ = 1 });
            quote.QUOTATION_RENTAL_DETAIL.Add(new QUOTATION_RENTAL_DETAIL { ASSET_SEQ = 1, RENTAL_SEQ = 1 });
            using (QuotationBO bo = new QuotationBO())
            {
                // A bare header under an empty type gives "-1" rather than a number.
                Assert.Equal("-1", bo.InsertGen("", new QuotationContract { QUOTATION_HEADER = { new QUOTATION_HEADER() } }));
                // The type QTN becomes part of the number, QQTN-000001; the contract objects carry
                // no quotation number or date before insert.
                Assert.Equal("QQTN-000001", bo.InsertGen("QTN", quote));
                QuotationContract read = bo.ReadGen("QQTN-000001");
                Assert.Equal(new object[] { "qtn.u", DateTime.Today, "QQTN-000001", "QQTN-000001" },
                    new object[] { read.QUOTATION_HEADER[0].USER_NAME, read.QUOTATION_HEADER[0].QUOT_DATE.Date, read.QUOTATION_DETAIL[0].QUOT_NO, read.QUOTATION_RENTAL_DETAIL[0].QUOT_NO });

                read.QUOTATION_HEADER[0].USER_NAME = "qtn.v";
                read.QUOTATION_DETAIL.Add(new QUOTATION_DETAIL { ASSET_SEQ = 2 });
                // UpdateGen returns the quotation number, and the added detail must come back
                // stamped with it, as checked below.
                Assert.Equal("QQTN-000001", bo.UpdateGen(read));
                read = bo.ReadGen("QQTN-000001");
                Assert.Equal("qtn.v", read.QUOTATION_HEADER[0].USER_NAME);
                Assert.Equal(new[] { "QQTN-000001", "QQTN-000001" }, read.QUOTATION_DETAIL.Select(d => d.QUOT_NO));
                // An unknown number reads back as an object with an empty header list, not null.
                Assert.Empty(bo.ReadGen("QQTN-000009").QUOTATION_HEADER);
            }
        }

        [Fact]
        public void AQuotationIsConvertedToAProposalOnce()
        {
            // Inserted directly so the conversion has an existing quotation; the constructor
            // clears PQTN applications and the PQTN sequence.
            DatabaseFixture.Execute("insert into quotation_header (quot_no, user_name) values ('QTN-C1', 'qtn.u')");
            using (QuotationBO bo = new QuotationBO())
            {
                // The first conversion returns the new proposal number PQTN-000001; a second call
                // for the same quotation returns "EXISTS" instead of creating another.
                Assert.Equal(new[] { "PQTN-000001", "EXISTS" }, new[] { bo.ConvertQuotationToProposal("QTN-C1", "QTN", "1"), bo.ConvertQuotationToProposal("QTN-C1", "QTN", "1") });
            }
        }

        [Fact]
        public void ScreenListsVatRateAndADealersLegalStatus()
        {
            using (QuotationBO bo = new QuotationBO())
            {
                DataSet all = bo.GetAllDDls().DataSource;
                // The filters narrow each shared list to the seeded id, since these tables may
                // hold other rows as well.
                Assert.Equal(new object[] { "QTN Co" }, Column(all.Tables["Company"], "company_nme", "company_id = 1911"));
                Assert.Equal(new object[] { "QTN Motors" }, Column(all.Tables["Dealer"], "business_partner_nme", "business_partner_id = 1916"));
                Assert.Equal(new object[] { "QTN Retail" }, Column(all.Tables["ProductGroup"], "fp_group_dsc", "fp_group_id = 1918"));
                Assert.Equal(new object[] { "Residual" }, Column(bo.GetAllEnums().DataSource.Tables["QuotationEnum"], "enum_dsc", "enum_typ = 'QTN'"));

                // Each lookup takes its parent id as a string: product group 1918, company 1911,
                // branch 1912, dealer 1916 and zone 1914 each map to their seeded children.
                Assert.Equal(new object[] { "QTN Lease" }, Column(bo.GetProductTypeList("1918").DataSource.Tables["Product_TypeLookUp"], "financial_product_dsc"));
                // South is expected before West, the reverse of their id order.
                Assert.Equal(new object[] { "South", "West" }, Column(bo.GetBranchList("1911").DataSource.Tables["BranchLookUp"], "branch_nme"));
                Assert.Equal(new object[] { "Bay" }, Column(bo.GetZoneList("1912").DataSource.Tables["ZoneLookUp"], "zone_nme"));
                Assert.Equal(new object[] { "Airport" }, Column(bo.GetShowroomList("1916").DataSource.Tables["ShowroomLookUp"], "showroom_nme"));
                Assert.Equal(new object[] { "Wu Fei" }, Column(bo.GetMarketingPersonList("1914").DataSource.Tables["MarketingPersonLookUp"], "marketing_person_nme"));

                Assert.Equal(13m, bo.GetVatPct());
                // An unknown dealer id such as 1999 is expected to give an empty string rather
                // than null.
                Assert.Equal(new[] { "LTD", "" }, new[] { bo.GetLegalStatCode(1916), bo.GetLegalStatCode(1999) });
            }
        }
    }
}
