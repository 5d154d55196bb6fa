/*
 * Checks the ESB business object against the shared database: sequence numbers, saving a sequence
 * number per application, and logging and reading back intelligent-call requests and results. The
 * constructor recreates application esb.1 with one applicant, identification code 1. It also
 * clears every intelligent-call table for that application, so request and result rows start empty
 * in each test.
 */
using System.Collections.Generic;
using Cap.Business.Components.ESB;
using Cap.Business.Contracts.GenericInfos.IntelligentCallInterface;
using CAP.Business.Contracts;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class ESBTests
    {
        public ESBTests()
        {
            DatabaseFixture.Execute(@"
                delete from application where application_number = 'esb.1';
                delete from applicant_type where application_number = 'esb.1';
                delete from intelligent_call_request where application_no = 'esb.1';
                delete from intelligent_call_item where application_no = 'esb.1';
                delete from intelligent_call_item_xml where application_no = 'esb.1';
                delete from intelligent_call_result where application_no = 'esb.1';
                insert into application (application_number) values ('esb.1');
                insert into applicant_type (application_number, identification_code, applicant_type) values ('esb.1', 1, 'P');");
        }

        [Fact]
        public void SequenceNumbersComeFromTheSequenceOfTheirIdAndAreSavedPerApplication()
        {
            using (ESBBO esb = new ESBBO())
            {
                // Ids "1" and "5" draw from the same sequence, because "5" gives the next value
                // after "1". Expected is evaluated before actual, so the second "6" call is one
                // higher than the first. Id "9" yields an empty string.
                long first = long.Parse(esb.getSequence("1"));
                Assert.Equal(first + 1, long.Parse(esb.getSequence("5")));
                Assert.Equal(long.Parse(esb.getSequence("6")) + 1, long.Parse(esb.getSequence("6")));
                Assert.True(long.Parse(esb.getSequence("7")) > 0);
                Assert.True(long.Parse(esb.getSequence("8")) > 0);
                Assert.Equal("", esb.getSequence("9"));

                // Returns "1" when the application row exists and "0" when there is none to
                // update.
                Assert.Equal("1", esb.SaveSeqNo("esb.1", "FB-17"));
                Assert.Equal("FB-17", esb.ReadSeqNo("esb.1"));
                Assert.Equal("0", esb.SaveSeqNo("nobody", "FB-18"));
            }
        }

        [Fact]
        public void IntelligentCallRequestIsCheckedLoggedAndReadBack()
        {
            // Two checklist items are built. ADDR carries two XML tags, one of them empty, and EMP
            // has no XML list at all.
            GenericRequest<IntelligentCallRequest> request = new GenericRequest<IntelligentCallRequest>
            {
                Request = new IntelligentCallRequest
                {
                    Application_Number = "esb.1", Identification_Code = 1, CALL_ID = "C1",
                    CheckList_Items = new List<CHECKLIST_ITEMS>
                    {
                        new CHECKLIST_ITEMS { CHECKLIST_CDE = "ADDR", MANDATORY_IND = "Y", CHECKLIST_ITEMS_XML = new List<CHECKLIST_XML>
                        {
                            new CHECKLIST_XML { XML_CDE = "X1", XML_TAG = "<addr/>" }, new CHECKLIST_XML { XML_CDE = "X2", XML_TAG = "" }
                        } },
                        new CHECKLIST_ITEMS { CHECKLIST_CDE = "EMP", MANDATORY_IND = "N" }
                    }
                }
            };
            using (ESBBO esb = new ESBBO())
            {
                // Returns 1 for identification code 1, which exists for esb.1, and 0 once the code
                // is changed to 2, which has no applicant row.
                Assert.Equal(1, esb.CheckIntelligentCallRequest(request));
                // Both items are logged, but only X1 reaches the XML table. The empty tag is not
                // stored, and the missing list on EMP causes no error.
                esb.LogIntelligentCallRequest(request, "00", "Accepted");
                // The info is passed by ref as null and filled by the call.
                CallNumberSyncInfo info = null;
                esb.ReadCallNumberSyncInfo("esb.1", 1, ref info);
                Assert.Equal("C1", info.CALL_ID);
                Assert.Equal("00", info.RESP_CODE);
                Assert.Equal("ADDR,EMP", DatabaseFixture.Scalar("select string_agg(checklist_cde, ',' order by checklist_cde) from intelligent_call_item where application_no = 'esb.1'"));
                Assert.Equal("ADDR:X1", DatabaseFixture.Scalar("select string_agg(checklist_cde || ':' || xml_cde, ',') from intelligent_call_item_xml where application_no = 'esb.1'"));

                request.Request.Identification_Code = 2;
                Assert.Equal(0, esb.CheckIntelligentCallRequest(request));
            }
        }

        [Fact]
        public void CallResultKeepsTheTextAfterTheCodePrefix()
        {
            // Expects each verification column to keep only the text after its first colon,
            // trimmed. '01: Verified' becomes 'Verified', and 'E2 : Not verified : later' becomes
            // 'Not verified', dropping the text after the second colon. Text without a colon is
            // kept whole, and null stays null.
            DatabaseFixture.Execute("insert into intelligent_call_result values ('esb.1', 'C1', '01: Verified', 'E2 : Not verified : later', 'No colon', null)");
            INTELLIGENT_CALL_RESULT result = null;
            using (ESBBO esb = new ESBBO())
            {
                esb.ReadIntelligentCallResultInfo(new GenericRequest<IntelligentCallResultRequest> { Request = new IntelligentCallResultRequest { Application_Number = "esb.1", CALL_ID = "C1" } }, ref result);
            }
            Assert.Equal("Verified", result.LIVING_ADDRESS_VERIFICATION);
            Assert.Equal("Not verified", result.EMPLOYMENT_VERIFICATION);
            Assert.Equal("No colon", result.CONTACT_NAME_VERIFICATION);
            Assert.Null(result.CONTACT_PHONE_VERIFICATION);
        }
    }
}
