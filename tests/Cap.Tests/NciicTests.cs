/*
 * Checks identity verification against the local service process that NciicServiceFixture starts
 * and against the shared database. InitRequest answers id/name pairs cached in nciic_response and
 * asks the service only for the rest. A service error is reported but not cached, and
 * ClearInquiryData removes the cached results of the given pairs. The constructor wipes the id
 * range and NC- applications used here, so each test starts with an empty cache.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Components.Applicant_NCIIC;
using Cap.Business.Components.NCIIC;
using Cap.Infrastructure.Entities.ApplicantNCIIC;
using Cap.Infrastructure.Entities.NCIIC;
using Cap.Infrastructure.Entities.TypedDataSets.NCIIC;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class NciicTests : IClassFixture<NciicServiceFixture>
    {
        public NciicTests()
        {
            // The LIKE pattern covers every id number these tests use, since they differ only in
            // their last two digits.
            DatabaseFixture.Execute("delete from nciic_response where id_card_no like '1101011990010100%'; delete from applicant_nciic where application_number like 'NC-%';");
        }

        private static NCIICParams Pair(string id, string name)
        {
            return new NCIICParams { IDCard = id, Name = name };
        }

        private static NCIIC_RESPONSERow Row(NCIICEntity entity, string name)
        {
            return entity.NCIICResponse.Rows.Cast<NCIIC_RESPONSERow>().Single(r => r.NAME == name);
        }

        [Fact]
        public void ChecksAskTheServiceOnlyForPairsNotCached()
        {
            NciicInterface nciic = new NciicInterface();
            ErrorList errors = new ErrorList();
            // The cache is empty, so this result, including its image bytes, comes from the
            // service.
            NCIIC_RESPONSERow first = Row(nciic.InitRequest(new[] { Pair("110101199001010011", "张三") }, errors), "张三");
            Assert.Equal("00001", first.NCIIC_RESPONSE_CDE);
            Assert.Equal(Convert.FromBase64String("iVBORw0KGgo="), first.IMAGE);

            // Relabelling every cached row shows which later results come from the cache rather
            // than the service.
            DatabaseFixture.Execute("update nciic_response set nciic_response_cde = 'CACHE'");
            // Expected codes: the first pair is cached, so it keeps CACHE. The second and third
            // share an id but differ in name, so both go to the service and get separate answers.
            // The fourth id is new as well.
            NCIICEntity result = nciic.InitRequest(new[] { Pair("110101199001010011", "张三"), Pair("110101199001010022", "李四"),
                Pair("110101199001010022", "王五"), Pair("110101199001010099", "赵六") }, errors);
            Assert.Equal(new[] { "CACHE", "00002", "00003", "00004" }, new[] { "张三", "李四", "王五", "赵六" }.Select(n => Row(result, n).NCIIC_RESPONSE_CDE));
            // A service answer can carry no image, and the row then keeps IMAGE null.
            Assert.True(Row(result, "李四").IsNull("IMAGE"));

            // The previous call cached its new pairs, so after relabelling both pairs of this call
            // must come back as CACHE.
            DatabaseFixture.Execute("update nciic_response set nciic_response_cde = 'CACHE'");
            Assert.All(nciic.InitRequest(new[] { Pair("110101199001010022", "李四"), Pair("110101199001010099", "赵六") }, errors).NCIICResponse.Rows.Cast<NCIIC_RESPONSERow>(),
                r => Assert.Equal("CACHE", r.NCIIC_RESPONSE_CDE));
            Assert.False(errors.hasErrors());
        }

        [Fact]
        public void AServiceErrorIsReportedAndNotCached()
        {
            NciicInterface nciic = new NciicInterface();
            ErrorList errors = new ErrorList();
            string reply;
            using (NCIICBO bo = new NCIICBO())
            {
                // A body the service cannot parse yields the error reply that is fed to
                // ProcessXMLResponse below.
                reply = bo.SendNCIICEnquiry("", "not a request");
            }
            NCIICParams[] pairs = { Pair("110101199001010011", "张三") };
            // The error reply gives the requested pair code 00005 and records service error code
            // -1. The cache read afterwards shows nothing was stored.
            Assert.Equal("00005", nciic.ProcessXMLResponse(reply, errors, true, pairs).NCIICResponse[0].NCIIC_RESPONSE_CDE);
            Assert.Equal("-1", errors.getServiceError().ErrorCode);
            using (NCIICLOCALBO cache = new NCIICLOCALBO())
            {
                Assert.Equal(0, cache.Read(nciic.BuildWhereClouse(pairs), new NCIICEntity()).NCIICResponse.Count);
            }
        }

        [Fact]
        public void ClearingRemovesTheCachedResultsOfTheGivenApplicantsOnly()
        {
            DatabaseFixture.Execute("insert into applicant_nciic values ('NC-1', 1, '110101199001010022', '李四')");
            NciicInterface nciic = new NciicInterface();
            NCIICParams[] both = { Pair("110101199001010011", "张三"), Pair("110101199001010022", "李四") };
            nciic.InitRequest(both, new ErrorList());
            // The padded id shows that clearing matches after the spaces are trimmed. Only the
            // first pair's cached result may go, and the applicant_nciic row seeded above must
            // remain.
            nciic.ClearInquiryData(new[] { Pair(" 110101199001010011 ", "张三") });
            using (NCIICLOCALBO cache = new NCIICLOCALBO())
            using (Applicant_NCIICBO applicants = new Applicant_NCIICBO())
            {
                Assert.Equal("李四", Assert.Single(cache.Read(nciic.BuildWhereClouse(both), new NCIICEntity()).NCIICResponse.Rows.Cast<NCIIC_RESPONSERow>()).NAME);
                Assert.Equal(1, applicants.Read("NC-1").DataSource.Tables["APPLICANT_NCIIC"].Rows.Count);
            }
        }

        [Fact]
        public void NciicRecordsOfAnApplicationAreInsertedReadAndUpdated()
        {
            // Seeds an applicant link with the same id and name as the response row inserted
            // below, which Read by application number then returns.
            DatabaseFixture.Execute("insert into applicant_nciic values ('NC-2', 1, '110101199001010033', '孙七')");
            using (NCIICBO bo = new NCIICBO())
            {
                NCIICEntity entity = new NCIICEntity();
                NCIIC_RESPONSERow row = entity.NCIICResponse.NewNCIIC_RESPONSERow();
                row.ID_CARD_NO = "110101199001010033";
                row.NAME = "孙七";
                row.NCIIC_RESPONSE_CDE = "00002";
                row.INQUIRY_DATETIME = DateTime.Now;
                entity.NCIICResponse.Rows.Add(row);
                bo.Insert(entity);

                entity = bo.Read("NC-2");
                Assert.Equal("00002", entity.NCIICResponse[0].NCIIC_RESPONSE_CDE);
                entity.NCIICResponse[0].NCIIC_RESPONSE_CDE = "00003";
                bo.Update(entity);
                Assert.Equal("00003", bo.Read("NC-2").NCIICResponse[0].NCIIC_RESPONSE_CDE);
            }
        }

        [Fact]
        public void ApplicantNciicRecordsAreReadWrittenAndDeletedPerApplication()
        {
            // Seeds the type and detail rows that the two Read_ methods load into one shared
            // DataSet under separate table names.
            DatabaseFixture.Execute(@"
                delete from applicant_type where application_number = 'NC-4';
                delete from applicant_detail where application_number = 'NC-4';
                insert into applicant_type (application_number, identification_code, applicant_type) values ('NC-4', 1, 'P');
                insert into applicant_detail (application_number, identification_code, first_name_eng) values ('NC-4', 1, 'San');");
            using (Applicant_NCIICBO bo = new Applicant_NCIICBO())
            {
                DataSet ds = new DataSet();
                bo.Read_ApplicantDetail("NC-4", ds);
                bo.Read_Applicant_TypeDetail("NC-4", ds);
                Assert.Equal("San", ds.Tables["APPLICANT_DETAIL"].Rows[0]["first_name_eng"]);
                Assert.Equal("P", ds.Tables["APPLICANT_TYPE"].Rows[0]["applicant_type"]);

                Applicant_NCIICEntity entity = bo.Read("NC-4");
                // Values are positional: application number, identification code, id number and
                // name.
                entity.DataSource.Tables["APPLICANT_NCIIC"].Rows.Add("NC-4", 1, "110101199001010011", "张三");
                bo.Insert(entity);
                entity = bo.Read("NC-4");
                entity.DataSource.Tables["APPLICANT_NCIIC"].Rows[0]["name"] = "张三丰";
                bo.Update(entity);
                Assert.Equal("张三丰", bo.Read("NC-4").DataSource.Tables["APPLICANT_NCIIC"].Rows[0]["name"]);
                // Delete works by application number, so no link rows remain for NC-4 afterwards.
                bo.Delete("NC-4");
                Assert.Equal(0, bo.Read("NC-4").DataSource.Tables["APPLICANT_NCIIC"].Rows.Count);
            }
        }
    }
}
