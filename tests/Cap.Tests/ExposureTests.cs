/*
 * Integration tests for ExposureBO against the shared test database, placed in the "Database"
 * collection so they run one after another with the other database tests. Each test starts from
 * the constructor's seed: four EXP applications whose applicants share an ID, an employer, an
 * English name and a telephone, plus one blacklist entry, two CMS contracts and stored exposure
 * lines for EXP-1. One test reads EXP-1's applicants through ApplicantFinancialsBO and
 * recalculates their exposure. Another feeds a financial-analysis applicant table straight into
 * SetExposureEntity, and a third checks the raw queries and the additional-exposure lists.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cap.Business.Components.ApplicantFinancials;
using Cap.Business.Components.Exposure;
using CAP.Business.Contracts.Proposal;
using Cap.Infrastructure.Entities.Exposure;
using Cap.Infrastructure.Entities.Proposal;
using Cap.Infrastructure.Entities.TypedDataSets.FinancialAnalysis;
using Cap.Infrastructure.Entities.TypedDataSets.Proposal;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ExposureTests
    {
        public ExposureTests()
        {
            // Deletes and reinserts every EXP- and EXPC- row and blacklist 9701, so each test sees
            // the same data however earlier runs ended. EXP-1's applicant 2 (P-EXP-2) is the main
            // applicant of EXP-2, a guarantor in EXP-3 and a CMS customer of EXPC-1. EXP-4's main
            // applicant shares that applicant's English name, and EXP-3's main applicant works for
            // Acme Exposure Ltd. The company guarantor REG-EXP-3 appears nowhere else.
            DatabaseFixture.Execute(@"
                delete from application where application_number like 'EXP-%';
                delete from applicant_type where application_number like 'EXP-%';
                delete from applicant_detail where application_number like 'EXP-%';
                delete from company_detail where application_number like 'EXP-%';
                delete from blacklist where blacklist_id = 9701;
                delete from cms_customer where contract_number like 'EXPC-%';
                delete from cms_contract where contract_number like 'EXPC-%';
                delete from capexposure where application_number like 'EXP-%';
                delete from cmsexposure where application_number like 'EXP-%';
                insert into application (application_number, status_code) values ('EXP-1', '05'), ('EXP-2', '01'), ('EXP-3', '01'), ('EXP-4', '01');
                insert into applicant_type (application_number, identification_code, applicant_type, main_applicant, guarantor_type) values
                    ('EXP-1', 1, 'I', 'Y', null), ('EXP-1', 2, 'I', null, null), ('EXP-1', 3, null, null, 'C'),
                    ('EXP-2', 1, 'I', 'Y', null), ('EXP-2', 2, null, null, 'C'), ('EXP-3', 1, 'I', 'Y', null), ('EXP-3', 2, null, null, 'I'), ('EXP-4', 1, 'I', 'Y', null);
                insert into applicant_detail (application_number, identification_code, id_card_nbr, id_card_typ, first_name_eng, last_name_eng, employer_name) values
                    ('EXP-1', 1, '110101198001010011', '00001', 'Black', 'Listed', null), ('EXP-1', 2, 'P-EXP-2', '00002', 'Open', 'Contract', null),
                    ('EXP-2', 1, 'P-EXP-2', '00002', null, null, null), ('EXP-3', 1, 'P-EXP-3', '00002', null, null, 'Acme Exposure Ltd'),
                    ('EXP-3', 2, 'P-EXP-2', '00002', null, null, null), ('EXP-4', 1, 'P-EXP-4', '00002', 'Open', 'Contract', null);
                insert into company_detail (application_number, identification_code, regestration_no, company_name_eng) values ('EXP-1', 3, 'REG-EXP-3', 'Clean Exposure Co'), ('EXP-2', 2, 'REG-EXP-9', 'Other Exposure Co');
                insert into blacklist values (9701, '110101800101001', null, null);
                insert into cms_contract values ('EXPC-1', 'L', '01'), ('EXPC-2', 'L', '01');
                insert into cms_customer (contract_number, id_nbr, role_ind, customer_type_ind, mobile_telephone) values ('EXPC-1', 'P-EXP-2', 'B', 'I', '139-EXP-0001'), ('EXPC-2', 'REG-EXP-9', 'B', 'C', null);
                insert into capexposure (application_number, identification_code, line_nbr, exp_type_ind, exp_application_number) values ('EXP-1', 1, 1, 'N', 'EXP-1'), ('EXP-1', 1, 2, 'A', 'EXP-3');
                insert into cmsexposure (application_number, identification_code, line_nbr, exp_type_ind, exp_application_number) values ('EXP-1', 1, 1, 'A', 'EXPC-1');");
        }

        /// <summary>
        /// Selects current rows only, so rows marked deleted in the table are not counted; an empty
        /// filter returns every current row.
        /// </summary>
        private static DataRow[] Rows(DataTable table, string filter)
        {
            return table.Select(filter, "", DataViewRowState.CurrentRows);
        }

        [Fact]
        public void RecalculationFindsTheBlacklistedAndTheExposedApplicantsButNotTheCleanOne()
        {
            ApplicantEntity applicants;
            using (ApplicantFinancialsBO financials = new ApplicantFinancialsBO())
            {
                applicants = financials.Read("EXP-1");
            }
            using (ExposureBO exposure = new ExposureBO())
            {
                // RecalculateExposure works on the applicant entity passed in, and its findings
                // are read back from that entity's ExposureData.
                exposure.RecalculateExposure("EXP-1", applicants, false, -1);
                // A second run clears the first run's findings before it searches again.
                exposure.RecalculateExposure("EXP-1", applicants, false, -1);
            }
            ExposureEntity found = applicants.ExposureData;

            DataRow blacklisted = Assert.Single(Rows(found.ApplicantBlackList, ""));
            Assert.Equal(new object[] { "EXP-1", 1m, 1, "B", "P", 9701 }, new[] { blacklisted["APPLICATION_NUMBER"], blacklisted["IDENTIFICATION_CODE"],
                blacklisted["LINE_NBR"], blacklisted["APPLICANT_ROLE_IND"], blacklisted["SEARCH_MODULE_IND"], blacklisted["BLACKLIST_ID"] });
            // Only applicant 1 is flagged T; the co-borrower and the company guarantor are set to
            // F rather than left empty.
            Assert.Equal(new[] { "T", "F", "F" }, new[] { ((APPLICANT_DETAILRow)applicants.ApplicantDetail.Select("IDENTIFICATION_CODE = 1")[0]).BLACKLIST_IND,
                ((APPLICANT_DETAILRow)applicants.ApplicantDetail.Select("IDENTIFICATION_CODE = 2")[0]).BLACKLIST_IND, ((COMPANY_DETAILRow)applicants.CompanyDetail.Rows[0]).BLACKLIST_IND });
            // The clean company guarantor has no blacklist record, which shows as T here.
            Assert.Equal("T", ((COMPANY_DETAILRow)applicants.CompanyDetail.Rows[0]).BLACKLIST_NORECORD_IND);

            // The co-borrower borrows in EXP-2 (own debt), guarantees in EXP-3 (contingent) and, found
            // by English name alone, borrows in EXP-4.
            Assert.Equal(3, Rows(found.CAPExposure, "").Length);
            // With three rows in all, EXP-2, EXP-3 and EXP-4 hold exactly one each, and no current
            // row points back at EXP-1.
            Assert.Single(Rows(found.CAPExposure, "EXP_APPLICATION_NUMBER = 'EXP-4'"));
            DataRow own = Rows(found.CAPExposure, "EXP_APPLICATION_NUMBER = 'EXP-2'")[0];
            DataRow guarantee = Rows(found.CAPExposure, "EXP_APPLICATION_NUMBER = 'EXP-3'")[0];
            // The own-debt line belongs to the co-borrower (identification 2, role C), has
            // exposure type N, counts as exposed and is marked as found by the system.
            Assert.Equal(new object[] { 2m, "C", "N", "P", "T", "T" }, new[] { own["IDENTIFICATION_CODE"], own["APPLICANT_ROLE_IND"], own["EXP_TYPE_IND"],
                own["FACILITY_TYPE_IND"], own["IS_EXPOSED_IND"], own["SYS_IDENTIFIED_IND"] });
            // The co-borrower is only a guarantor in EXP-3, so that line is contingent and not
            // counted as exposed.
            Assert.Equal(new object[] { "F", "T" }, new[] { guarantee["IS_EXPOSED_IND"], guarantee["IS_CONTINGENT_IND"] });

            // EXPC-1 is reached through the co-borrower's ID P-EXP-2, so the single contract
            // finding belongs to identification 2, not to the stored line for identification 1.
            // EXPC-2's customer REG-EXP-9 is not an applicant of EXP-1.
            DataRow contract = Assert.Single(Rows(found.CMSExposure, ""));
            Assert.Equal(new object[] { 2m, 1, "EXPC-1", "T" }, new[] { contract["IDENTIFICATION_CODE"], contract["LINE_NBR"], contract["CONTRACT_NUMBER"], contract["IS_EXPOSED_IND"] });
        }

        [Fact]
        public void FinancialAnalysisSearchAddsEmployerAndTelephoneFindingsForTheFirstApplicantOnly()
        {
            // Both applicants work for Acme Exposure Ltd. The first carries telephone
            // 139-EXP-0001, and the second has an old 15-character ID equal to blacklist 9701.
            FA_APPLICANT_DETAILDataTable applicants = new FA_APPLICANT_DETAILDataTable();
            applicants.Rows.Add("EXP-FA", 1m, "I", "B", "Fa", null, "One", null, "P-EXP-FA", "00002", "Acme Exposure Ltd", null, "139-EXP-0001", "F");
            applicants.Rows.Add("EXP-FA", 2m, "I", "C", null, null, null, null, "110101800101001", "00001", "Acme Exposure Ltd", null, null, null);
            ExposureSearchConfigurations config = new ExposureSearchConfigurations
            {
                SearchBlacklist = true, SearchAdditionalExposure = true, SearchCAPAdditional = true, SearchCMSAdditional = true
            };
            ExposureEntity found = new ExposureEntity();
            using (ExposureBO exposure = new ExposureBO())
            {
                // fa.user is the name written on each blacklist finding as SEARCHED_BY.
                exposure.SetExposureEntity(config, "fa.user", applicants, found);
            }

            // The only CAP row is applicant 1's employer match on EXP-3, whose main applicant
            // works for Acme. Applicant 2 has the same employer yet yields no CAP row.
            DataRow employer = Assert.Single(Rows(found.CAPExposure, ""));
            // Applicant 1's CAP findings are numbered from 2.
            Assert.Equal(new object[] { 1m, 2, "A", "EXP-3", "F" }, new[] { employer["IDENTIFICATION_CODE"], employer["LINE_NBR"], employer["EXP_TYPE_IND"],
                employer["EXP_APPLICATION_NUMBER"], employer["IS_EXPOSED_IND"] });
            // The CMS finding comes from the telephone shared with EXPC-1's customer and is filed
            // as additional (A).
            DataRow telephone = Assert.Single(Rows(found.CMSExposure, ""));
            Assert.Equal(new object[] { 1m, "A", "EXPC-1" }, new[] { telephone["IDENTIFICATION_CODE"], telephone["EXP_TYPE_IND"], telephone["CONTRACT_NUMBER"] });
            // The second applicant's old 15-digit ID is on the blacklist.
            DataRow blacklisted = Assert.Single(Rows(found.ApplicantBlackList, ""));
            Assert.Equal(new object[] { 2m, "fa.user" }, new[] { blacklisted["IDENTIFICATION_CODE"], blacklisted["SEARCHED_BY"] });
        }

        [Fact]
        public void RawExposureFillsTheCallersDataSetAndAdditionalListsComeAsContracts()
        {
            using (ExposureBO exposure = new ExposureBO())
            {
                DataSet individual = new DataSet();
                // Searches one individual by ID, given twice here, as identification 2 of EXP-1,
                // and fills tables named CAPEXPOSURE and CMSEXPOSURE in the DataSet passed in.
                exposure.GetIndividualExposure("EXP-1", "P-EXP-2", "P-EXP-2", 2, individual);
                // Besides EXP-1 itself, P-EXP-2 appears in EXP-2 and EXP-3, which matches the
                // count of two.
                Assert.Equal(2, individual.Tables["CAPEXPOSURE"].Rows.Count);
                // The contract row is stamped with the searching application and identification
                // code rather than the contract's own values.
                Assert.Equal(new object[] { "EXP-1", 2, "EXPC-1" }, new[] { individual.Tables["CMSEXPOSURE"].Rows[0]["application_number"],
                    individual.Tables["CMSEXPOSURE"].Rows[0]["identification_code"], individual.Tables["CMSEXPOSURE"].Rows[0]["contract_number"] });

                DataSet company = new DataSet();
                // A company is searched by registration number with an empty second ID; REG-EXP-9
                // is the guarantor of EXP-2 and the customer of EXPC-2.
                exposure.GetCompanyExposure("EXP-1", "REG-EXP-9", "", 3, company);
                Assert.Equal(new object[] { "EXP-2", "EXPC-2" }, new[] { Assert.Single(company.Tables["CAPEXPOSURE"].Rows.Cast<DataRow>())["exp_application_number"],
                    Assert.Single(company.Tables["CMSEXPOSURE"].Rows.Cast<DataRow>())["contract_number"] });

                List<CAPEXPOSURE> cap = exposure.SearchCAPAdditionalExposure(new AdditionalExposureRequest()).m_current.FindAll(x => x.APPLICATION_NUMBER == "EXP-1");
                Assert.Equal("EXP-3", Assert.Single(cap).EXP_APPLICATION_NUMBER);
                Assert.Equal(2, cap[0].LINE_NBR);
                // For CMS lines, the contract number EXPC-1 is carried in EXP_APPLICATION_NUMBER.
                List<CMSEXPOSURE> cms = exposure.SearchCMSAdditionalExposure(new AdditionalExposureRequest()).m_current.FindAll(x => x.APPLICATION_NUMBER == "EXP-1");
                Assert.Equal("EXPC-1", Assert.Single(cms).EXP_APPLICATION_NUMBER);
            }
        }
    }
}
