/*
 * Seeds four quotations for two users across three days, plus one financial product, then checks
 * how QuotationControlPanelBO filters by date, user and search type, and its product-type list.
 * The constructor first deletes by the QCP- prefix and by product id 1901, so each run starts from
 * the same rows.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Components.Quotation;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class QuotationControlPanelTests
    {
        public QuotationControlPanelTests()
        {
            DatabaseFixture.Execute(@"
                delete from quotation_header where quot_no like 'QCP-%';
                delete from financial_product where financial_product_id = 1901;
                insert into quotation_header (quot_no, quot_date, user_name, application_number) values
                    ('QCP-1', '2033-04-01 09:00', 'qcp.u', null), ('QCP-2', '2033-04-02 10:00', 'qcp.u', 'QCP-APP'),
                    ('QCP-3', '2033-03-31 18:00', 'qcp.u', null), ('QCP-4', '2033-04-01 12:00', 'qcp.other', null);
                insert into financial_product (financial_product_id, financial_product_dsc) values (1901, 'QCP lease');");
        }

        /// <summary>
        /// Projects the quot_no column in row order, so the assertions check both which rows appear
        /// and their order.
        /// </summary>
        private static string[] Numbers(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => (string)r["quot_no"]).ToArray();
        }

        [Fact]
        public void AUsersQuotationsByDateAndSearchTypeAndTheProductTypes()
        {
            DateTime afternoon = new DateTime(2033, 4, 1, 15, 0, 0);
            using (QuotationControlPanelBO cp = new QuotationControlPanelBO())
            {
                // QCP-3 (the day before) and QCP-4 (another user) drop out, and QCP-2 is expected
                // before QCP-1, so the later date comes first.
                Assert.Equal(new[] { "QCP-2", "QCP-1" }, Numbers(cp.Read(afternoon, "qcp.u", "").DataSource.Tables["QuotationControlPanel"]));
                // Search type C keeps only QCP-2, the one row with an application number; O keeps
                // only QCP-1, which has none.
                Assert.Equal(new[] { "QCP-2" }, Numbers(cp.Read(afternoon, "qcp.u", "C").DataSource.Tables[0]));
                Assert.Equal(new[] { "QCP-1" }, Numbers(cp.Read(afternoon, "qcp.u", "O").DataSource.Tables[0]));
                Assert.Equal(new[] { "QCP-2" }, Numbers(cp.ReadQuotation(afternoon, "qcp.u", "")));

                Assert.Contains("QCP lease", cp.ReadProductTypes().DataSource.Tables["ProductType"].Rows.Cast<DataRow>().Select(r => r["financial_product_dsc"]));
            }
        }
    }
}
