/*
 * Integration tests run ProposalBO against a PostgreSQL database. They cover proposals both as the
 * list-based contract entity (InsertGen, ReadGen, UpdateGen) and as the typed-DataSet entity
 * (Insert, Read, Update): numbering, saving, reading, updating and revising. Further tests cover
 * exposure and blacklist updates, quotation conversion, the status workflow, settlement requests,
 * duplicate checks and lookups. Each test seeds rows through DatabaseFixture.Execute, calls the
 * BO, then checks returned objects or stored values read with DatabaseFixture.Scalar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cap.Business.Components.Proposal;
using Cap.Infrastructure.Entities.Proposal;
using Xunit;
using Contract = CAP.Business.Contracts.Proposal;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ProposalTests
    {
        public ProposalTests()
        {
            DatabaseFixture.Execute(@"
                do $$ declare t text; begin
                    foreach t in array array['application', 'applicant_type', 'applicant_detail', 'company_detail', 'vehicle_detail', 'contract_detail', 'pms_rental_detail', 'capexposure',
                        'cmsexposure', 'applicant_blacklist', 'bank_dd', 'applicant_address', 'applicant_image', 'document_uploading', 'applicant_nciic',
                        'settlement_request', 'financial_analysis', 'applicant_financials', 'point_score', 'print_authorization', 'workflow_request', 'quotation_header'] loop
                        execute format('delete from %I where application_number ilike ''%%prp%%''', t);
                    end loop; end $$;
                delete from quotation_header where quot_no like 'PRP%';
                delete from bp_sys_user where workflow_login_nme like 'prp.%';
                delete from user_dealer where workflow_login_nme like 'prp.%';
                delete from business_partner where business_partner_id in (9901, 9902);
                delete from dealer_financial_product where business_partner_id = 9901;
                delete from financial_product where financial_product_id in (9901, 9902);
                delete from finance_component where financial_product_id = 9901;
                delete from asset_lookup where miocn_id like '9901_';
                delete from vin_lookup where vin_nbr like 'PRP%';
                delete from post_code where post_cde = 'PRP-100';
                delete from affiliated_companies_details where dealerid = 9901;");
        }

        /// <summary>
        /// Builds the list-based proposal that InsertGen saves. It has one applicant whose names
        /// later form the exposure name and two contract lines of 100000 and 50000. The exposure
        /// list is left empty because the test expects the save to create that row.
        /// </summary>
        private static Contract.ProposalEntity NewContract(string status)
        {
            return new Contract.ProposalEntity
            {
                APPLICATION = new List<Contract.APPLICATION> { new Contract.APPLICATION { STATUS_CODE = status, USER_NAME = "prp.u", BUSINESS_PARTNER_ID = 9901, BANK_DD_CHANGE = true } },
                APPLICANT_TYPE = new List<Contract.APPLICANT_TYPE> { new Contract.APPLICANT_TYPE { IDENTIFICATION_CODE = 1, APPLICANT_TYP = "I", MAIN_APPLICANT = "Y" } },
                APPLICANT_DETAIL = new List<Contract.APPLICANT_DETAIL> { new Contract.APPLICANT_DETAIL { IDENTIFICATION_CODE = 1, ID_CARD_NBR = "PRP-C1", FIRST_NAME_ENG = "Li", LAST_NAME_ENG = "Wei" } },
                VEHICLE_DETAIL = new List<Contract.VEHICLE_DETAIL> { new Contract.VEHICLE_DETAIL { IDENTIFICATION_CODE = 1, ASSET_MAKE_CDE = "PRPMK" } },
                CONTRACT_DETAIL = new List<Contract.CONTRACT_DETAIL> { new Contract.CONTRACT_DETAIL { IDENTIFICATION_CODE = 1, FINANCED_AMOUNT = 100000 }, new Contract.CONTRACT_DETAIL { IDENTIFICATION_CODE = 2, FINANCED_AMOUNT = 50000 } },
                CAPEXPOSURE = new List<Contract.CAPEXPOSURE>(),
                BANK_DD = new List<Contract.BANK_DD> { new Contract.BANK_DD { IDENTIFICATION_CODE = 1, UNION_PAY_IND = "Y", ACCOUNT_NUMBER = "A1" } }
            };
        }

        /// <summary>
        /// Pairs the comma-separated column names with the values by position. Names are not
        /// trimmed, so the list must have no spaces, and values needs at least one entry per name.
        /// </summary>
        private static void Add(DataTable table, string columns, params object[] values)
        {
            DataRow row = table.NewRow();
            string[] names = columns.Split(',');
            for (int i = 0; i < names.Length; i++)
            {
                row[names[i]] = values[i];
            }
            table.Rows.Add(row);
        }

        [Fact]
        public void ContractProposalIsNumberedByCompanyOrUserSavedReadAndUpdated()
        {
            using (ProposalBO bo = new ProposalBO())
            {
                Contract.ProposalEntity template = NewContract("98");
                template.APPLICATION[0].USER_NAME = "prp.a";
                // Status 98 numbers by user: the result is T, the user name and -1, with no
                // company code. With status 05 and a null company code, InsertGen returns -1.
                Assert.Equal("Tprp.a-1", bo.InsertGen("PRPA", template));
                Assert.Equal("-1", bo.InsertGen(null, NewContract("05")));
                string number = bo.InsertGen("PRPA", NewContract("05"));
                // A company-numbered proposal gets P, the company code, a dash and a six-digit
                // sequence, here 1 padded to 000001.
                Assert.Equal("PPRPA-000001", number);

                Contract.ProposalEntity proposal = bo.ReadGen(number);
                Assert.Equal(new[] { "05", "I", "PRPMK" }, new[] { proposal.APPLICATION[0].STATUS_CODE, proposal.APPLICANT_TYPE[0].APPLICANT_TYP, proposal.VEHICLE_DETAIL[0].ASSET_MAKE_CDE });
                Assert.Equal(2, proposal.CONTRACT_DETAIL.Count);
                Contract.CAPEXPOSURE own = proposal.CAPEXPOSURE.Single();
                // The save adds one exposure row for the main applicant. It points at its own
                // number, carries facility T and role B, and joins first and last name with a
                // space. Its amount totals both lines: 100000 + 50000 = 150000.
                Assert.Equal(new[] { number, "T", "B", "Li Wei" }, new[] { own.EXP_APPLICATION_NUMBER, own.FACILITY_TYPE_IND, own.APPLICANT_ROLE_IND, own.EXP_APPLICANT_NAME });
                Assert.Equal(150000m, own.NET_FINANCED_AMT);
                Assert.Equal("A1", proposal.BANK_DD.Single().ACCOUNT_NUMBER);
                // An unknown number yields an entity with a null APPLICATION list, not an
                // exception.
                Assert.Null(bo.ReadGen("PRP-NONE").APPLICATION);

                proposal.APPLICATION[0].STATUS_CODE = "06";
                proposal.BANK_DD[0].ACCOUNT_NUMBER = "A2";
                // UpdateGen returns the number and replaces the bank row rather than adding one,
                // so Single finds one row holding the new account.
                Assert.Equal(number, bo.UpdateGen(proposal));
                proposal = bo.ReadGen(number);
                Assert.Equal(new[] { "06", "A2" }, new[] { proposal.APPLICATION[0].STATUS_CODE, proposal.BANK_DD.Single().ACCOUNT_NUMBER });
            }
        }

        [Fact]
        public void ContractProposalIsRevisedWithItsDataAndSavedFromAQuotationAndItsRelatedReads()
        {
            using (ProposalBO bo = new ProposalBO())
            {
                string number = bo.InsertGen("PRPB", NewContract("05"));
                // @p0 is bound to the generated number. The two financials rows differ only in
                // request type, so the read below can show it filters on that.
                DatabaseFixture.Execute(@"insert into applicant_address values (@p0, 1, 'H', '1 PRP Road');
                    insert into financial_analysis (application_number, fa_type, comments) values (@p0, 'I', 'Stable');
                    insert into applicant_financials (application_number, request_type, identification_code, code, value) values (@p0, 1, 1, 'INCOME', 9000), (@p0, 2, 1, 'INCOME', 1);", number);

                string revision = bo.ReviseApplication(number, "PRPB", bo.ReadGen(number));
                // Revising the revision gives the base number with -R2, not -R1-R1, so the suffix
                // is replaced rather than stacked.
                Assert.Equal(number + "-R1", revision);
                Assert.Equal(number + "-R2", bo.ReviseApplication(revision, "PRPB", bo.ReadGen(revision)));
                Assert.Equal(2, bo.ReadGen(revision).CONTRACT_DETAIL.Count);
                // The revision keeps both contract lines and gets a copy of the address row seeded
                // straight into the table.
                Assert.Equal("1 PRP Road", DatabaseFixture.Scalar("select address_txt from applicant_address where application_number = '" + revision + "'"));

                // Quotations use Q and their own sequence, which starts at 000001 though company
                // PRPB already has a proposal.
                Assert.Equal("QPRPB-000001", bo.InsertQuotation("PRPB", NewContract("05")));
                string template = bo.InsertGen("PRPB", NewContract("98"));
                // The proposal inserted with status 98 is the one and only row ReadTemplate
                // returns for prp.u.
                Assert.Equal(template, bo.ReadTemplate("prp.u").m_current.Single().APPLICATION_NUMBER);

                Assert.Equal("Stable", bo.ReadFAGen(number).Financial_Analysis[0].COMMENTS);
                // The overview's financed amount is again the 150000 total of both lines.
                Assert.Equal(150000m, bo.ReadFAOverviewGen(number).FINANCED_AMOUNT);
                Assert.Equal("Stable", bo.ReadFASummaryComments(number).COMMENTS);
                // Request type 1 selects the 9000 row and leaves out the type 2 row.
                Assert.Equal(9000m, bo.GetApplicantFinancials(number, 1).m_current.Single().VALUE);
                Assert.Equal("PRPMK", bo.GetvehicleDetail(number).m_current.Single().ASSET_MAKE_CDE);
            }
        }

        private static int Rows(ProposalEntity proposal, string table)
        {
            return proposal.DataSource.Tables[table].Rows.Count;
        }

        /// <summary>
        /// Builds the typed-DataSet proposal that Insert saves. It has one application, applicant,
        /// exposure line and vehicle, plus contract lines of 300000 and 150000. No application
        /// number is set; the rows are found under the generated number afterwards.
        /// </summary>
        private static ProposalEntity NewProposal()
        {
            ProposalEntity proposal = new ProposalEntity();
            Add(proposal.ApplicationData.ApplicationData, "STATUS_CODE,USER_NAME,BP_BRANCH_ID", "05", "prp.u", 1);
            Add(proposal.ApplicationData.ApplicantData.ApplicantType, "IDENTIFICATION_CODE,APPLICANT_TYPE,MAIN_APPLICANT", 1m, "I", "Y");
            Add(proposal.ApplicationData.ApplicantData.ExposureData.CAPExposure, "IDENTIFICATION_CODE,LINE_NBR,FACILITY_TYPE_IND", 1m, 1, "T");
            Add(proposal.DataSource.Tables["VEHICLE_DETAIL"], "IDENTIFICATION_CODE", 1m);
            Add(proposal.ApplicationData.VehicleData.ContractDetail, "IDENTIFICATION_CODE,FINANCED_AMOUNT", 1m, 300000m);
            Add(proposal.ApplicationData.VehicleData.ContractDetail, "IDENTIFICATION_CODE,FINANCED_AMOUNT", 2m, 150000m);
            return proposal;
        }

        [Fact]
        public void DataSetProposalIsInsertedWithItsFinancedTotalReadRevisedAndUpdated()
        {
            using (ProposalBO bo = new ProposalBO())
            {
                string number = bo.Insert("PRPD", NewProposal());
                Assert.Equal("PPRPD-000001", number);
                // Insert writes the number into EXP_APPLICATION_NUMBER and sets the net financed
                // amount to 300000 + 150000 = 450000.
                Assert.Equal(new object[] { 450000m, number }, new[] { DatabaseFixture.Scalar("select net_financed_amt from capexposure where application_number = 'PPRPD-000001'"), DatabaseFixture.Scalar("select exp_application_number from capexposure where application_number = 'PPRPD-000001'") });
                // With no company code Insert returns null, where InsertGen returns -1.
                Assert.Null(bo.Insert(null, NewProposal()));

                ProposalEntity proposal = bo.Read(number);
                // Read loads one applicant type, one exposure and both lines; ReadExp loads the
                // exposure but no lines. ReadApplicant loads the applicant type, and
                // ReadData_Settlemnt loads both lines.
                Assert.Equal(new[] { 1, 1, 2, 1, 0, 1, 2 }, new[] { Rows(proposal, "APPLICANT_TYPE"), Rows(proposal, "CAPEXPOSURE"), Rows(proposal, "CONTRACT_DETAIL"),
                    Rows(bo.ReadExp(number), "CAPEXPOSURE"), Rows(bo.ReadExp(number), "CONTRACT_DETAIL"), Rows(bo.ReadApplicant(number), "APPLICANT_TYPE"), Rows(bo.ReadData_Settlemnt(number), "CONTRACT_DETAIL") });
                Assert.Equal("I", ((Cap.Infrastructure.Entities.TypedDataSets.Proposal.APPLICANT_TYPERow)bo.ReadApplicants(number).Rows[0]).APPLICANT_TYPE);
                Assert.Single(bo.ReadApplicantTypeInfo(number).ApplicantType.Rows);
                Assert.Single(bo.ReadVehicleDetail(number).Rows);

                proposal.ApplicationData.ApplicationData.Rows[0]["STATUS_CODE"] = "06";
                Add(proposal.ApplicationData.VehicleData.ContractDetail, "APPLICATION_NUMBER,IDENTIFICATION_CODE,FINANCED_AMOUNT", null, 3m, 1000m);
                proposal.ApplicationData.VehicleData.ContractDetail.Rows[0].Delete();
                // Update must apply three row states: the changed status, the new line holding a
                // null number, and the deleted 300000 line. The new line is counted under the
                // proposal's number, so it was given that number. The sum traces as 150000 + 1000
                // = 151000.
                bo.Update(proposal);
                Assert.Equal(new object[] { "06", 151000m }, new[] { DatabaseFixture.Scalar("select status_code from application where application_number = 'PPRPD-000001'"), DatabaseFixture.Scalar("select sum(financed_amount) from contract_detail where application_number = 'PPRPD-000001'") });

                string revision = bo.ReviseProposal(number, "PRPD", bo.Read(number));
                // ReviseProposal copies the updated state: the -R1 copy has status 06 and the same
                // 151000 total.
                Assert.Equal(number + "-R1", revision);
                Assert.Equal(new object[] { "06", 151000m }, new[] { DatabaseFixture.Scalar("select status_code from application where application_number = 'PPRPD-000001-R1'"),
                    DatabaseFixture.Scalar("select sum(financed_amount) from contract_detail where application_number = 'PPRPD-000001-R1'") });
            }
        }

        [Fact]
        public void ExposureBlacklistSubmissionAddressAndNciicOfADataSetProposal()
        {
            // The seeded exposure line is not exposed. The two post-code rows share a code but
            // differ in district.
            DatabaseFixture.Execute(@"insert into application (application_number, status_code) values ('PRP-E1', '06');
                insert into capexposure (application_number, identification_code, line_nbr, is_exposed_ind) values ('PRP-E1', 1, 1, 'F');
                insert into applicant_nciic values ('PRP-E1', 1, 'PRP-NC', 'Li Wei');
                insert into post_code values ('PRP-100', 'East', 'Harbin', 'Heilongjiang'), ('PRP-100', 'West', 'Harbin', 'Heilongjiang');");
            using (ProposalBO bo = new ProposalBO())
            {
                ProposalEntity proposal = bo.ReadExp("PRP-E1");
                proposal.ApplicationData.ApplicantData.ExposureData.CAPExposure.Rows[0]["IS_EXPOSED_IND"] = "T";
                // UpdateExposure saves the changed indicator. updateExposureAndBlackList then
                // saves the blacklist row added to the same exposure data.
                bo.UpdateExposure(proposal.ApplicationData.ApplicantData.ExposureData);
                Add(proposal.ApplicationData.ApplicantData.ExposureData.ApplicantBlackList, "APPLICATION_NUMBER,IDENTIFICATION_CODE,LINE_NBR,BLACKLIST_ID", "PRP-E1", 1m, 1, 7);
                bo.updateExposureAndBlackList(proposal.ApplicationData.ApplicantData.ExposureData);
                Assert.Equal(new object[] { "T", 7 }, new[] { DatabaseFixture.Scalar("select is_exposed_ind from capexposure where application_number = 'PRP-E1'"), DatabaseFixture.Scalar("select blacklist_id from applicant_blacklist where application_number = 'PRP-E1'") });

                bo.SubmitForApproval(proposal.ApplicationData);
                proposal.ApplicationData.ApplicationData.Rows[0]["SUBMITTED_BY"] = "prp.boss";
                bo.UpdateSubmittedBY(proposal.ApplicationData);
                // After SubmitForApproval and then UpdateSubmittedBY with the in-memory row, the
                // stored status is 95 and the submitter is the one set in the row.
                Assert.Equal(new object[] { "95", "prp.boss" }, new[] { DatabaseFixture.Scalar("select status_code from application where application_number = 'PRP-E1'"), DatabaseFixture.Scalar("select submitted_by from application where application_number = 'PRP-E1'") });

                // The target number has no application row of its own.
                bo.CopyApplicantNCIIC("PRP-E1", "PRP-E2");
                Assert.Equal("PRP-NC", DatabaseFixture.Scalar("select id_card_no from applicant_nciic where application_number = 'PRP-E2'"));
                Assert.Equal(new object[] { "East", "West" }, bo.ReadAddress("PRP-100").DataSource.Tables["POST_CODE"].Rows.Cast<DataRow>().Select(r => r["district_nme"]));
            }
        }

        [Fact]
        public void NumbersQuotationConversionRequestAndExtensionNumbers()
        {
            // PRP-Q1 is unconverted and PRP-Q2 already points at an application. PRP-X1 has two
            // workflow requests, so GetRequestID has to pick one.
            DatabaseFixture.Execute(@"insert into quotation_header (quot_no, user_name, application_number) values ('PRP-Q1', 'prp.u', null), ('PRP-Q2', 'prp.u', 'PRP-OLD');
                insert into application (application_number) values ('PRP-X1');
                insert into workflow_request (request_id, application_number) values (99017, 'PRP-X1'), (99018, 'PRP-X1');");
            using (ProposalBO bo = new ProposalBO())
            {
                // Each call takes the next number of the company's sequence; an empty code gives
                // an empty string.
                Assert.Equal(new[] { "PPRPN-000001", "PPRPN-000002", "" }, new[] { bo.GetProposalNo("PRPN"), bo.GetProposalNo("PRPN"), bo.GetProposalNo("") });
                // Conversion draws on the same sequence, so PRP-Q1 becomes 000003. Converting it
                // again gives EXISTS, as does converting PRP-Q2, which already has an application.
                // An unknown quotation gives an empty string.
                Assert.Equal(new[] { "PPRPN-000003", "EXISTS", "EXISTS", "" },
                    new[] { bo.ConvertQuotationToProposal("PRP-Q1", "PRPN", "1"), bo.ConvertQuotationToProposal("PRP-Q1", "PRPN", "1"), bo.ConvertQuotationToProposal("PRP-Q2", "PRPN", "1"), bo.ConvertQuotationToProposal("PRP-Q9", "PRPN", "1") });
                Assert.Equal("prp.u", DatabaseFixture.Scalar("select user_name from application where application_number = 'PPRPN-000003'"));
                // Of requests 99017 and 99018 the higher is returned; an application with none
                // gives an empty string.
                Assert.Equal(new[] { "99018", "" }, new[] { bo.GetRequestID("PRP-X1"), bo.GetRequestID("PRP-X9") });

                bo.UpdateExtensionNumber("PRP-X1", "8000041");
                Assert.Equal(8000042, bo.GetExtensionNumber());
                // After storing 8000041, the BO call and the first static call both give 8000042
                // and the second static call gives 8000043. So the BO call leaves the value the
                // next static call reads unchanged.
                Assert.Equal(new[] { "8000042", "8000043" }, new[] { ExtensionNumberEntity.GetExtensionNumber(), ExtensionNumberEntity.GetExtensionNumber() });
            }
        }

        [Fact]
        public void StatusWorkflowOfAnApplication()
        {
            // PRP-S1 starts at 05 with two contract lines and a print authorization for prp.u.
            // PRP-S2 starts at 02 with a point score whose auto_approve is Y.
            DatabaseFixture.Execute(@"insert into application (application_number, status_code, rescore_status) values ('PRP-S1', '05', 'P'), ('PRP-S2', '02', null);
                insert into point_score (application_number, seq_no, model_type, auto_approve) values ('PRP-S2', 1, 'A', 'Y');
                insert into print_authorization (application_number, from_user, action_cde) values ('PRP-S1', 'prp.u', 'A');
                insert into contract_detail (application_number, identification_code) values ('PRP-S1', 1), ('PRP-S1', 2);");
            using (ProposalBO bo = new ProposalBO())
            {
                bo.ChangeProposalStatus("PRP-S1", "prp.u", "06", "05", "T");
                // The first call moved PRP-S1 from 05 to 06. This one also passes 05 but with F,
                // and 06 stays in place, as asserted next.
                bo.ChangeProposalStatus("PRP-S1", "prp.u", "08", "05", "F");
                // At status 06, checkWRTStatus and canCancel give T and ValidToRevise gives F.
                // CheckPsStatus returns the rescore status P.
                Assert.Equal(new[] { "06", "T", "T", "F", "P" }, new[] { (string)DatabaseFixture.Scalar("select status_code from application where application_number = 'PRP-S1'"), bo.checkWRTStatus("PRP-S1"), bo.canCancel("PRP-S1"), bo.ValidToRevise("PRP-S1"), bo.CheckPsStatus("PRP-S1") });
                bo.ChangeStatusToInProcess("PRP-S1", "prp.v", "89");
                // The query finds a row only if the status is now 89 and status_changed_by is the
                // user passed in.
                Assert.Equal("prp.v", DatabaseFixture.Scalar("select status_changed_by from application where application_number = 'PRP-S1' and status_code = '89'"));
                bo.CancelRequest("PRP-S1", "05");
                // After CancelRequest the status is 04 and canCancel turns F. PRP-S2, at 02, is
                // valid to revise.
                Assert.Equal(new[] { "04", "F", "T" }, new[] { (string)DatabaseFixture.Scalar("select status_code from application where application_number = 'PRP-S1'"), bo.canCancel("PRP-S1"), bo.ValidToRevise("PRP-S2") });

                bo.DecisionUponSumbission("PRP-S1");
                bo.DecisionUponSumbission("PRP-S2");
                // PRP-S1 stays at 04, while PRP-S2, the one with the auto_approve point score,
                // moves from 02 to 01. string_agg orders by application number.
                Assert.Equal("04 01", DatabaseFixture.Scalar("select string_agg(status_code, ' ' order by application_number) from application where application_number like 'PRP-S_'"));
                bo.UpdateAppSubmissionData("PRP-S1", "95", "prp.boss", new DateTime(2033, 1, 2), "prp.u");
                bo.UpdateApplicationOpenTime("PRP-S1");
                bo.UpdateAppExpRecalcInd("PRP-S1", 2);
                // The arguments land as status, submitted_to, submitted date and submitted_by, and
                // exp_recalc_ind is set to 2.
                Assert.Equal("95 prp.boss 2033-01-02 prp.u 2", DatabaseFixture.Scalar("select concat_ws(' ', status_code, submitted_to, submitted_dte::date, submitted_by, exp_recalc_ind) from application where application_number = 'PRP-S1'"));
                Assert.NotEqual(DBNull.Value, bo.ReadApplicationOpenTime("PRP-S1").Rows[0]["open_dte"]);
                // Only the user named in print_authorization gets the code; prp.v gets an empty
                // string.
                Assert.Equal(new[] { "A", "" }, new[] { bo.GetPrintAuthorization("PRP-S1", "prp.u"), bo.GetPrintAuthorization("PRP-S1", "prp.v") });
                Assert.Equal(new[] { "Y", "" }, new[] { bo.Update_Third_Party_Contract_Status("PRP-S1", "Y"), bo.Update_Third_Party_Contract_Status("PRP-S2", "Y") });
                // The status goes to both contract lines of PRP-S1 and is returned; PRP-S2 has no
                // lines and gets an empty string. count(*) is a bigint, hence 2L.
                Assert.Equal(2L, DatabaseFixture.Scalar("select count(*) from contract_detail where application_number = 'PRP-S1' and third_party_contract_sts = 'Y'"));
            }
        }

        [Fact]
        public void SettlementRequestsOfAnAssetAreSavedUpdatedSubmittedAndRead()
        {
            // Vehicle 1 has a VIN and vehicle 2 none, so the per-asset reads below show they keep
            // to identification code 1.
            DatabaseFixture.Execute(@"insert into vehicle_detail (application_number, identification_code, vin_nbr) values ('PRP-T1', 1, 'PRPVIN'), ('PRP-T1', 2, null);
                insert into bank_dd (application_number, identification_code, bank_name) values ('PRP-T1', 1, 'PRP bank');
                insert into document_uploading (application_number, file_name) values ('PRP-T1', 'invoice.pdf');");
            using (ProposalBO bo = new ProposalBO())
            {
                bo.SaveSettlementData("PRP-T1", "1", "PRPVIN", "E1", "B1", "ACC1", "first");
                // The update rewrites the request made by SaveSettlementData, so its comments now
                // read second.
                bo.UpdateSettlementData("PRP-T1", "1", "PRPVIN", "E2", "Branch", "ACC2", "Y", "second");
                DataTable history = bo.GetRequestHistoryData("PRP-T1", "1").Tables["RequestHistory"];
                string request = history.Rows[0]["request_id"].ToString();
                // These comments are set straight in the table to test the two readers that return
                // them.
                DatabaseFixture.Execute("update settlement_request set other_comments = 'other', cap_comments = 'cap' where application_number = 'PRP-T1'");
                Assert.Equal(new[] { "second", "other", "cap" }, new[] { bo.ReadSettlementComments("PRP-T1", request, "1"), bo.ReadComments("PRP-T1", "1", request), bo.ReadCAPComments("PRP-T1", "1", request) });

                bo.SubmitSettlementData("PRP-T1", "01");
                bo.UpdateSettlementData("PRP-T1", "1", "PRPVIN", "E3", "Branch", "ACC3", "Y", "late");
                // After submission with status 01, the late update is not applied: engine, account
                // and indicator keep the second call's values.
                Assert.Equal("01 E2 ACC2 Y", DatabaseFixture.Scalar("select concat_ws(' ', request_status, engine_nbr, dd_account_nbr, doc_uploaded_ind) from settlement_request where application_number = 'PRP-T1'"));
                // history was read before submission; one row shows save and update produced one
                // request, not two.
                Assert.Single(history.Rows);
                Assert.Equal("PRPVIN", bo.GetVehicleSettlementData("PRP-T1", "1").Tables[0].Rows.Cast<DataRow>().Single()["vin_nbr"]);
                Assert.Equal("PRP bank", bo.GetDDBankSettlementData("PRP-T1", "1").Tables[0].Rows.Cast<DataRow>().Single()["bank_name"]);
                Assert.Equal("invoice.pdf", bo.GetDocUploadingData("PRP-T1", "1").Tables[0].Rows.Cast<DataRow>().Single()["file_name"]);
            }
        }

        [Fact]
        public void DuplicateIdCardAddressMobileLendingCodeVinEngineAndLicenceChecks()
        {
            // PRP-D1, status 02 and inserted earlier, and PRP-D2, status 05, share an ID card, a
            // mobile number, a home address and one VIN. Only D1 has a lending code and a licence
            // ID, and D2 has a second vehicle without a VIN.
            DatabaseFixture.Execute(@"insert into application (application_number, status_code, inserted_dte) values ('PRP-D1', '02', '2033-01-01'), ('PRP-D2', '05', '2033-02-01');
                insert into applicant_type (application_number, identification_code, applicant_type) values ('PRP-D1', 1, 'I'), ('PRP-D2', 1, 'I');
                insert into applicant_detail (application_number, identification_code, id_card_nbr, mobile_telephone) values ('PRP-D1', 1, 'PRPID', '139PRP'), ('PRP-D2', 1, 'PRPID', '139PRP');
                insert into applicant_address values ('PRP-D1', 1, 'H', '1 PRP Road'), ('PRP-D2', 1, 'H', '1 PRP Road');
                insert into company_detail (application_number, identification_code, lending_cde) values ('PRP-D1', 2, 'PRPLEND');
                insert into vehicle_detail (application_number, identification_code, asset_make_cde, vin_nbr, engine_nbr, license_id) values
                    ('PRP-D1', 1, 'PRPMK', 'PRPV1', 'PRPE1', 'PRPLIC'), ('PRP-D2', 1, 'PRPMK', 'PRPV1', 'PRPE2', null), ('PRP-D2', 2, 'PRPMK', null, null, null);");
            using (ProposalBO bo = new ProposalBO())
            {
                // Starting the ref outputs at x shows that each check overwrites them even when
                // nothing matches.
                string contractNo = "x", decision = "x";
                bo.ValidateIDCardNo("PRP-D2", "PRPID", "I", ref contractNo, ref decision);
                Assert.Equal(new[] { "PRP-D2", "New" }, new[] { contractNo, decision });
                bo.ValidateIDCardNoOnEdit("PRP-D2", "PRPID", "I", ref contractNo, ref decision);
                // The plain check reports D2 with New. The OnEdit check for D2 reports the other
                // application, D1, with Declined.
                Assert.Equal(new[] { "PRP-D1", "Declined" }, new[] { contractNo, decision });
                bo.ValidateIDCardNo("PRP-D2", "PRPID", "C", ref contractNo, ref decision);
                // No applicant of type C holds the card, so both outputs become empty strings.
                Assert.Equal(new[] { "", "" }, new[] { contractNo, decision });
                bo.ValidateAddressOnEdit("PRP-D2", "1 PRP Road", "I", "H", ref contractNo, ref decision);
                Assert.Equal("PRP-D1", contractNo);
                bo.ValidateAddress("PRP-D2", "1 PRP Road", "I", "W", ref contractNo, ref decision);
                // The shared address is stored as type H, so a check for type W finds no match.
                Assert.Equal("", contractNo);
                bo.ValidateMobileNo("PRP-D9", "I", "139PRP", ref contractNo, ref decision);
                // For an application that does not exist, the mobile match is D2. Editing D1 also
                // matches D2, the other holder of the number.
                Assert.Equal("PRP-D2", contractNo);
                bo.ValidateMobileNoOnEdit("PRP-D1", "I", "139PRP", ref contractNo, ref decision);
                Assert.Equal("PRP-D2", contractNo);

                int valid = -1, free = -1;
                bo.ValidateLendingCode("PRPLEND", ref valid);
                bo.ValidateLendingCode("PRPFREE", ref free);
                // A code used in company_detail sets 0 and an unused one sets 1; the -1 start
                // values show both were written.
                Assert.Equal(new[] { 0, 1 }, new[] { valid, free });
                // The VIN is also on D1, so the first entry names it. The engine number occurs
                // only on D2 itself, so the second entry is empty.
                Assert.Equal(new[] { "PRP-D1", "" }, bo.ValidateVINEngineNo("PRP-D2", "PRPV1", "PRPE2", "PRPMK"));
                Assert.Equal(new object[] { "PRPV1", DBNull.Value }, bo.EngineVinAvailable("PRP-D2").Rows.Cast<DataRow>().Select(r => r["vin_nbr"]));
                // The licence belongs to D1, so checking it for D2 gives 1 and for D1 itself 0.
                Assert.Equal(new[] { 1, 0 }, new[] { bo.CheckLicenseID("PRPLIC", "PRP-D2"), bo.CheckLicenseID("PRPLIC", "PRP-D1") });
            }
        }

        [Fact]
        public void LookupsOfVehiclesProductsDealersUsersAndSettings()
        {
            // Of the three assets only the first is active. Product 9901 is offered for two makes,
            // and only prp.a is linked to a dealer.
            DatabaseFixture.Execute(@"insert into bp_sys_user (workflow_login_nme, user_nme, company_id) values ('prp.a', 'Ann', 9901), ('prp.b', 'Bob', 9901), ('prp.z', 'Zed', 9902);
                insert into business_partner values (9901, 'PRP Motors', 'sales@prp.test'), (9902, 'PRP Cars', null);
                insert into user_dealer values ('prp.a', 9901);
                insert into financial_product (financial_product_id, financial_product_dsc, min_finance_amt, max_finance_amt) values (9901, 'PRP lease', 10000, 500000), (9902, 'PRP loan', 5000, 90000);
                insert into dealer_financial_product (business_partner_id, financial_product_id, asset_make_cde) values (9901, 9901, 'PMK'), (9901, 9901, 'PMK2');
                insert into finance_component values ('INS', 9901, 3, 'Insurance'), ('ACC', 9901, 3, 'Accessories'), ('GPS', 9901, 4, 'Tracker');
                insert into asset_lookup (miocn_id, asset_make_cde, asset_brand_cde, vehicle_type_cde, vehicle_subtyp_cde, active_ind, asset_price) values
                    ('99011', 'PMK', 'PBR', 'PT', 'PS', 'T', 10000), ('99012', 'PMK', 'PBR', 'PT', 'PS', 'F', 20000), ('99013', 'PMK', 'PBR', 'PT', 'PS', 'F', 30000);
                insert into vin_lookup values ('PRPV1', '99011', 9901, 'PRPE1', '2032-12-01');
                insert into affiliated_companies_details values (9901, 1, 'PRP Leasing', 'REG-1');");
            using (ProposalBO bo = new ProposalBO())
            {
                // The factory date comes back as a year-month-day string; an unknown VIN gives an
                // empty string.
                Assert.Equal(new[] { "2032-12-01", "" }, new[] { bo.ReadFactoryDateFromVIN("PRPV1"), bo.ReadFactoryDateFromVIN("PRPV9") });
                Assert.Equal("PRPE1", bo.ReadVINFromMIOCN("99011", 9901m).Rows.Cast<DataRow>().Single()["engine_nbr"]);
                // Each total_price is asset_price plus the amount passed: 10000 + 1000 and 20000 +
                // 1000. Inactive 99012 is included because its ID is the last argument; inactive
                // 99013 is not.
                Assert.Equal(new object[] { 11000m, 21000m }, bo.ReadActiveModels("PMK", "PBR", "PT", "PS", 1000m, 99012m).Rows.Cast<DataRow>().Select(r => r["total_price"]));
                // The IDs go in as one comma-separated string and come back in that order.
                Assert.Equal(new object[] { 10000m, 5000m }, bo.ReadFP_FinanceAmts("9901,9902").Rows.Cast<DataRow>().Select(r => r["min_finance_amt"]));
                // Type 3 selects ACC then INS and leaves out GPS, which is type 4.
                Assert.Equal(new object[] { "ACC", "INS" }, bo.GetComponentsFinance(new ProposalCPSearchOpts { ProductType = 9901 }, 3).Tables["ComponentsFinance"].Rows.Cast<DataRow>().Select(r => r["component_cde"]));
                // The result holds the dealer passed in, 9902, and dealer 9901 linked to prp.a
                // through user_dealer, ordered by name.
                Assert.Equal(new object[] { "PRP Cars", "PRP Motors" }, bo.ReadDealers("prp.a", 9902).Rows.Cast<DataRow>().Select(r => r["business_partner_nme"]));
                // Product 9901 is offered for two makes yet appears once.
                Assert.Equal("PRP lease", bo.GetDealerFPs("9901").Single().FINANCIAL_PRODUCT_DSC);
                // Both users of prp.a's company are listed and the company 9902 user is not; the
                // test sorts the names, so order is not checked.
                Assert.Equal(new[] { "Ann", "Bob" }, bo.CAPAllUserName("prp.a").Select(u => u.USER_NME).OrderBy(n => n));
                Assert.Equal("Ann", bo.CAPMainUserName("prp.a").Single().USER_NME);
                Assert.Equal("sales@prp.test", bo.ReadMarketingPersonsRelation(9901));
                Assert.Equal("PRP Leasing", bo.GetAffiliatedCompanies(9901m).Single().COMPANY_NME);
                Assert.Equal("REG-1", bo.GetAffiliatedCompaniesDetails(9901m).Single().REGISTRATION_NO);
                // This test seeds neither the multi-asset setting nor the VAT rate, so both come
                // from data already in the database.
                Assert.Equal(new object[] { "Y", 13m }, new object[] { bo.ReadMultiAssetConfiguration(), bo.GetVatRate() });
                // The database clock is only checked to be within five minutes of the local clock.
                Assert.InRange(bo.GetSysDateFromDB(), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
            }
        }

        [Fact]
        public void ApplicantImageVehicleRentalLprAndCalculationParameters()
        {
            DatabaseFixture.Execute(@"insert into application (application_number, business_partner_id) values ('PRP-C1', 9901);
                insert into vehicle_detail (application_number, identification_code) values ('PRP-C1', 1);
                insert into contract_detail (application_number, identification_code, financed_amount) values ('PRP-C1', 1, 80000);");
            using (ProposalBO bo = new ProposalBO())
            {
                bo.SetImage("PRP-C1", new byte[] { 1 }, 1, "I");
                bo.SetImage("PRP-C1", new byte[] { 2, 3 }, 1, "I");
                // Setting an image twice for the same application, applicant and type leaves the
                // second bytes as the ones read back.
                Assert.Equal(new byte[] { 2, 3 }, DatabaseFixture.Scalar("select image from applicant_image where application_number = 'PRP-C1'"));
                bo.UpdateVehicleAndRentalDetail("PRP-C1", "T", "F");
                bo.UpdateContractDetailLPR("PRP-C1");
                // The two indicators are stored as passed; the 3.45 rate is not seeded by this
                // test.
                Assert.Equal("T F 3.45", DatabaseFixture.Scalar("select concat_ws(' ', v.vd_taken_ind, c.cont_disb_ind, c.lpr_rte) from vehicle_detail v join contract_detail c using (application_number, identification_code) where application_number = 'PRP-C1'"));

                decimal dealer = 0;
                VehicleEntity vehicle = bo.ReadApplicationCalculationParam("PRP-C1", ref dealer);
                Assert.Equal(9901m, dealer);
                vehicle.ContractDetail.Rows[0]["FINANCED_AMOUNT"] = 90000m;
                // Values follow the table's column order, ending with the rental amount.
                vehicle.PMSRentalDetail.Rows.Add("PRP-C1", 1m, 1, 2500m);
                bo.UpdateApplicationCalculationParam(vehicle);
                // One update call saves both the changed contract line and the new rental row, as
                // the join shows.
                Assert.Equal("90000 2500.00", DatabaseFixture.Scalar("select concat_ws(' ', c.financed_amount, r.rental_amt) from contract_detail c join pms_rental_detail r using (application_number, identification_code) where application_number = 'PRP-C1'"));
            }
        }
    }
}
