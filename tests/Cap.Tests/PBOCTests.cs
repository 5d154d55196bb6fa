/*
 * Covers an application's credit-report data. This includes PBOCBO's reads and writes of the PBOC
 * table, applicant prerequisites, request and response reads and the rescore status, as well as
 * the separate request and response BOs. It also covers ResponseSchemaBO.DumpResponse, which
 * stores section tables until it reaches one that fails. The Query helper wraps GETPBOC_Query,
 * which fills a PBOCQuery the caller creates and passes by ref.
 */
using System.Data;
using Cap.Business.Components.PBOC;
using Cap.Infrastructure.Entities.PBOC;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class PBOCTests
    {
        /// <summary>
        /// Each call opens and disposes its own PBOCBO, so each query reads the stored state
        /// afresh.
        /// </summary>
        private static PBOCQuery Query(string applicationNumber)
        {
            PBOCQuery query = new PBOCQuery();
            using (PBOCBO pboc = new PBOCBO())
            {
                pboc.GETPBOC_Query(applicationNumber, ref query);
            }
            return query;
        }

        [Fact]
        public void PBOCDataPrerequisitesQueryAndRescoreOfAnApplication()
        {
            // Seeds two applicants with a detail row for only the first, plus two requests and a
            // response for only the first. The prerequisite, ReadData and status checks below
            // count exactly these rows.
            DatabaseFixture.Execute(@"
                insert into application (application_number) values ('PBOC-1');
                insert into applicant_type (application_number, identification_code, applicant_type) values ('PBOC-1', 1, 'M'), ('PBOC-1', 2, 'G');
                insert into applicant_detail values ('PBOC-1', 1, 'San', 'Zhang');
                insert into pboc_request values ('PBOC-1', 1, 1), ('PBOC-1', 2, 1);
                insert into pboc_response values ('PBOC-1', 1, 'OK');");
            using (PBOCBO pboc = new PBOCBO())
            {
                PBOCEntity data = pboc.Read("PBOC-1");
                data.DataSource.Tables["PBOC"].Rows.Add("PBOC-1", 1m, 100m);
                pboc.Insert(data);
                data.DataSource.Tables["PBOC"].Rows[0]["overdue_amt"] = 250m;
                pboc.Update(data);
                Assert.Equal(250m, pboc.Read("PBOC-1").DataSource.Tables["PBOC"].Rows[0]["overdue_amt"]);

                PBOCAIEntity applicants = new PBOCAIEntity();
                pboc.GETPBOC_PREREQUISITES("PBOC-1", ref applicants);
                DataTable prerequisites = applicants.DataSource.Tables["PBOC_PREREQUISITES"];
                Assert.Equal(2, prerequisites.Rows.Count);
                Assert.Equal("Zhang", prerequisites.Rows[0]["last_name_eng"]);

                Assert.Equal(2, Query("PBOC-1").DataSource.Tables["PBOC_REQUEST"].Rows.Count);
                var rows = pboc.ReadData("PBOC-1");
                // ReadData gives one entry per request, and the second applicant has no response
                // row, so its status is null.
                Assert.Equal(2, rows.m_current.Count);
                Assert.Equal("OK", rows[0].RESPONSE_STATUS);
                Assert.Null(rows[1].RESPONSE_STATUS);

                // No rescore has been requested yet, so the status is an empty string, and
                // RequestUpdate then sets it to P.
                Assert.Equal("", pboc.CAPPRescore_GetStatus("PBOC-1"));
                pboc.CAPPRescore_RequestUpdate("PBOC-1");
                Assert.Equal("P", pboc.CAPPRescore_GetStatus("PBOC-1"));
            }
        }

        [Fact]
        public void RequestAndResponseRecordsAreInsertedUpdatedAndNumbered()
        {
            // Querying an application with no rows still returns the empty request and response
            // tables, which the test fills and hands to both BOs.
            PBOCQuery query = Query("PBOC-2");
            query.DataSource.Tables["PBOC_REQUEST"].Rows.Add("PBOC-2", 1, 1);
            query.DataSource.Tables["PBOC_REQUEST"].Rows.Add("PBOC-2", 2, 2);
            query.DataSource.Tables["PBOC_RESPONSE"].Rows.Add("PBOC-2", 1, "WAIT");
            using (PBOCRequestBO request = new PBOCRequestBO())
            using (PBOCResponseBO response = new PBOCResponseBO())
            {
                request.Insert(query);
                response.Insert(query);
                query.DataSource.Tables["PBOC_REQUEST"].Rows[1]["request_ind"] = 1;
                query.DataSource.Tables["PBOC_RESPONSE"].Rows[0]["response_status"] = "OK";
                request.Update(query);
                response.Update(query);
                // The expected values after request_ind of the second request row was set to 1 are
                // 2 for argument 1 and 0 for argument 2.
                Assert.Equal(2, request.GetAppNo("PBOC-2", 1));
                Assert.Equal(0, request.GetAppNo("PBOC-2", 2));
            }
            Assert.Equal("OK", Query("PBOC-2").DataSource.Tables["PBOC_RESPONSE"].Rows[0]["response_status"]);
        }

        [Fact]
        public void DumpResponseStoresEachSectionThroughItsInsertFunctionUntilOneFails()
        {
            // Builds a response with a known section, an unknown one and then a second known
            // section. DumpResponse returns false and only the first row reaches
            // pboc_personal_info_segment, so storing stops at the unknown table.
            DataSet response = new DataSet();
            DataTable section = response.Tables.Add("PersonalInfoSegmentDetail");
            foreach (string column in new[] { "application_number", "seq_no", "name", "id_number" })
            {
                section.Columns.Add(column);
            }
            section.Rows.Add("PBOC-3", "1", "Zhang San", "110101199001011234");
            response.Tables.Add("UnknownSegment").Columns.Add("x");
            response.Tables["UnknownSegment"].Rows.Add("y");
            DataTable after = section.Clone();
            after.TableName = "PersonalInfoSegmentDetail2";
            after.Rows.Add("PBOC-3", "2", "Li Si", "110101199202021234");
            response.Tables.Add(after);

            Assert.False(new ResponseSchemaBO().DumpResponse(response));
            Assert.Equal("Zhang San", DatabaseFixture.Scalar("select string_agg(name, ',') from pboc_personal_info_segment where application_number = 'PBOC-3'"));
        }
    }
}
