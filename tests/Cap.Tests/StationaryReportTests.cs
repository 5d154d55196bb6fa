/*
 * Seeds stationary template 801 with one table, its where clause and one column, plus two
 * applicants and a user with a designation and a dealer link. It then calls StationaryReportBO's
 * read methods, each of which adds a named table to one StationaryReport. Finally the test builds
 * the column query from the template's own rows and runs it. The business_partner insert uses
 * PostgreSQL's on conflict do nothing, so an existing dealer 8801 does not make setup fail.
 */
using System.Data;
using Cap.Business.Components.StationaryReport;
using Xunit;
using StationaryReportEntity = Cap.Infrastructure.Entities.StationaryReport.StationaryReport;

namespace Cap.Tests
{
    [Collection("Database")]
    public class StationaryReportTests
    {
        public StationaryReportTests()
        {
            DatabaseFixture.Execute(@"
                delete from stationary_template where template_id = 801;
                delete from stationary_template_table where template_id = 801;
                delete from stationary_template_column where template_id = 801;
                insert into stationary_template values (801, 'BMW', 'SH', 'STAT_CONTRACT', 'PDF', 'contract.rdl');
                insert into stationary_template_table values (801, 'applicant_detail', 'application_number = ''stat.1'' and identification_code = 1');
                insert into stationary_template_column values (801, 1, 'applicant_detail', 'first_name_eng', 'TEXT');
                delete from applicant_detail where application_number = 'stat.1';
                delete from applicant_type where application_number = 'stat.1';
                insert into applicant_detail values ('stat.1', 1, 'Li', 'Wei'), ('stat.1', 2, 'Wang', 'Fang');
                insert into applicant_type (application_number, identification_code, applicant_type) values ('stat.1', 1, 'P'), ('stat.1', 2, 'G');
                delete from bp_sys_user where workflow_login_nme = 'stat.a';
                delete from user_dealer where workflow_login_nme = 'stat.a';
                insert into bp_sys_user (workflow_login_nme, designation_nme) values ('stat.a', 'Sales Manager');
                insert into business_partner values (8801, 'Dealer 8801') on conflict do nothing;
                insert into user_dealer values ('stat.a', 8801);");
        }

        [Fact]
        public void TemplateMetadataAndTheDataItPrints()
        {
            using (StationaryReportBO bo = new StationaryReportBO())
            {
                StationaryReportEntity report = new StationaryReportEntity();
                // Taken before any read call; the collection is live, so tables added by later
                // calls show up through it.
                DataTableCollection tables = report.DataSource.Tables;
                // The template and document-type reads take the same two extra key values that the
                // seed rows hold.
                bo.ReadReportTemplate(801, "BMW", "SH", report);
                bo.ReadTemplateTables(801, report);
                bo.ReadTemplateColumns(801, report);
                bo.ReadTemplateTableWhereClause(801, report);
                bo.ReadTemplateColumnTypes(801, report);
                bo.ReadDocumentType("STAT_CONTRACT", "BMW", "SH", report);
                // Reads the given table's name and id columns; the filter on 8801 below picks out
                // the seeded dealer among any others.
                bo.ReadTableColumns("business_partner", "business_partner_nme", "business_partner_id", report);
                // The business partner and the designation are both looked up by the user's
                // workflow login, stat.a.
                bo.ReadBusinessPartner("stat.a", report);
                bo.ReadDesignation("stat.a", report);
                Assert.Equal("contract.rdl", tables["ReportTemplate"].Rows[0]["template_file"]);
                Assert.Equal("applicant_detail", tables["TemplateTables"].Rows[0]["table_nme"]);
                Assert.Equal("TEXT", tables["TemplateColumnTypes"].Rows[0]["column_type"]);
                Assert.Equal("PDF", tables["DocumentType"].Rows[0]["document_type"]);
                Assert.Equal("Dealer 8801", tables["TableColumns"].Select("business_partner_id = 8801")[0]["business_partner_nme"]);
                Assert.Equal(8801, tables["BusinessPartner"].Rows[0]["business_partner_id"]);
                Assert.Equal("Sales Manager", tables["Designation"].Rows[0]["designation_nme"]);

                DataRow column = tables["TemplateColumns"].Rows[0];
                // Built from the template rows: select first_name_eng from applicant_detail with
                // the stored where clause, which matches only applicant 1, so the first value is
                // Li.
                bo.ReadColumnValue("select " + column["column_nme"] + " from " + column["table_nme"] + " where " + tables["TemplateWhereClause"].Rows[0]["where_clause_txt"], report);
                // Only applicant 2 has type G, so the single guarantor id is 2, read back as a
                // decimal.
                bo.ReadGuarantors("select identification_code from applicant_type where application_number = 'stat.1' and applicant_type = 'G'", report);
                Assert.Equal("Li", tables["ColumnValue"].Rows[0][0]);
                Assert.Equal(2m, tables["Guarantors"].Rows[0][0]);
                // The connection is expected to be open already on return; the using block
                // disposes it.
                using (IDbConnection connection = bo.GetReportDBConnection())
                {
                    Assert.Equal(ConnectionState.Open, connection.State);
                }
            }
        }
    }
}
