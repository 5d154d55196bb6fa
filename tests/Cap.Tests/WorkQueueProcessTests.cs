/*
 * Drives the work queue through its statuses against seeded applications. A checker counts and
 * takes the oldest status 93 application of its own company, each ChangeStatus moves it one step,
 * and forwarding sends it on to status 95 for approval. Other tests cover the NCB inquiry steps,
 * status change reasons and comments, the approval user, notifications, rescoring, request flags,
 * letters, point score history, images filtered by role and the summed financed amount. The
 * constructor deletes the WQ-* and wq.* rows, then inserts two users in companies 931 and 932 and
 * four applications with staggered insert times.
 */
using System;
using System.Data;
using System.Linq;
using Cap.Business.Components.Proposal;
using Cap.Business.Components.WorkQueue;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class WorkQueueProcessTests
    {
        public WorkQueueProcessTests()
        {
            DatabaseFixture.Execute(@"
                delete from application where application_number like 'WQ-%';
                delete from ncb_report where application_number like 'WQ-%';
                delete from status_change_reason where application_number like 'WQ-%';
                delete from workflow_request where application_number like 'WQ-%';
                delete from notification where application_number like 'WQ-%';
                delete from point_score where application_number like 'WQ-%';
                delete from applicant_image where application_number like 'WQ-%';
                delete from contract_detail where application_number like 'WQ-%';
                delete from bp_sys_user where workflow_login_nme like 'wq.%';
                insert into bp_sys_user (workflow_login_nme, role_id, company_id) values ('wq.checker', 31, 931), ('wq.scanner', 32, 932);
                insert into application (application_number, status_code, company_id, inserted_dte) values
                    ('WQ-1', '93', 931, now() - interval '2 hours'), ('WQ-2', '93', 931, now() - interval '1 hour'),
                    ('WQ-3', '95', 931, now()), ('WQ-4', '93', 932, now() - interval '3 hours');");
        }

        [Fact]
        public void CheckerTakesTheOldestWaitingApplicationOfHisCompanyAndForwardsItForApproval()
        {
            using (WorkQueueProcessBO wq = new WorkQueueProcessBO())
            {
                // Only WQ-1 and WQ-2 count here, because WQ-3 is already at 95 and WQ-4, though
                // oldest, belongs to company 932.
                Assert.Equal(2, wq.GetTaskCount("wq.checker"));
                Assert.Equal(1, wq.GetTaskCount("wq.checker", 2));
                Assert.Equal("WQ-1", wq.GetApplicationNumberWaitingForChecking("wq.checker"));
                // ChangeStatus moves WQ-1 from 93 to 94, so the next pick skips it and returns
                // WQ-2.
                wq.ChangeStatus("WQ-1");
                Assert.Equal("94", wq.GetApplicationWQStatus("WQ-1"));
                Assert.Equal("WQ-2", wq.GetApplicationNumberWaitingForChecking("wq.checker"));

                Assert.Equal("95", wq.CheckStatusAndForwardForApproval("WQ-1"));
                // WQ-2 is still at 93, so this call returns 93 for it, while the second variant
                // below returns 95 for the same application.
                Assert.Equal("93", wq.CheckStatusAndForwardForApproval("WQ-2"));
                Assert.Equal("95", wq.CheckStatusAndForwardForApproval2("WQ-2"));
                Assert.Equal("", wq.GetApplicationNumberWaitingForChecking("wq.checker"));
                // WQ-1, WQ-2 and WQ-3 are now all at 95 for company 931, and WQ-1, inserted two
                // hours ago, is the oldest.
                Assert.Equal("WQ-1", wq.GetApplicationNumberWaitingForApproval("wq.checker"));
                wq.ChangeStatus("WQ-1");
                // A second ChangeStatus moves WQ-1 on from 95 to 96.
                Assert.Equal("96", wq.GetApplicationWQStatus("WQ-1"));
            }
        }

        [Fact]
        public void NcbRequestBecomesAnUpdateAndIsDeletedWithItsUser()
        {
            using (WorkQueueProcessBO wq = new WorkQueueProcessBO())
            {
                wq.ExecuteNcbProc("WQ-1", "wq.checker");
                // The first request for an application reads back as inquiry type N, and NcbUpdate
                // turns it into U.
                Assert.Equal("N", wq.ReadNCBInquiryType("WQ-1"));
                wq.NcbUpdate("WQ-1");
                Assert.Equal("U", wq.ReadNCBInquiryType("WQ-1"));
                wq.DeleteNCBReport("wq.checker");
                // Deleting by user removes the report, and a missing report reads as an empty
                // string.
                Assert.Equal("", wq.ReadNCBInquiryType("WQ-1"));
            }
        }

        [Fact]
        public void StatusChangeReasonsGiveTheCommentsAndRecommendationGivesTheApprovalUser()
        {
            using (WorkQueueProcessBO wq = new WorkQueueProcessBO())
            {
                wq.PostStatusChangeReason("WQ-1", "93", "04", "R1", "Customer withdrew", "wq.checker", "Called the customer");
                wq.PostStatusChangeReason("WQ-1", "04", "93", "R2", "Reopened", "wq.checker", "");
                // The reopening post has an empty comment, and the Comments table holds exactly
                // one row, the first post's text.
                Assert.Equal("Called the customer", wq.ReadApplicationComments("WQ-1").Tables["Comments"].Rows.Cast<DataRow>().Single()["comments"]);

                wq.UpdateApplicationBulkRecommendation("WQ-1", "09", "09", "Good", DateTime.Today, "wq.checker", 80000m, "wq.approver", DateTime.Today);
                Assert.Equal("wq.approver", wq.CheckApprovalUser("WQ-1"));
                // WQ-2 never got a recommendation, so it has no approval user.
                Assert.Equal("", wq.CheckApprovalUser("WQ-2"));

                wq.InsertNotification("APP", "09", "WQ-1", "wq.checker");
                wq.RescoreUpdate("WQ-1", "wq.checker");
                // count(*) comes back as a 64-bit integer, hence 1L.
                Assert.Equal(1L, DatabaseFixture.Scalar("select count(*) from notification where application_number = 'WQ-1' and request_status = '09'"));
                Assert.Equal("wq.checker", DatabaseFixture.Scalar("select rescore_by from application where application_number = 'WQ-1'"));
            }
        }

        [Fact]
        public void RequestLettersPointScoresImagesAndNfa()
        {
            DatabaseFixture.Execute(@"
                insert into workflow_request (request_id, application_number, request_dsc) values (90001, 'WQ-1', 'Credit check');
                insert into point_score (application_number, seq_no, model_type, auto_approve) values ('WQ-1', 2, 'B', 'N'), ('WQ-1', 1, 'A', 'Y');");
            using (ProposalBO proposal = new ProposalBO())
            {
                proposal.SetImage("WQ-4", new byte[] { 7 }, 1, "A");
            }
            using (WorkQueueProcessBO wq = new WorkQueueProcessBO())
            {
                wq.UpdateWorkFlowNewRequestInd("WQ-1", 90001);
                DataRow request = wq.GetWorkQueueDescription("90001").Tables[0].Rows[0];
                Assert.Equal("Credit check", request["request_dsc"]);
                Assert.Equal("Y", request["new_request_ind"]);
                Assert.Equal(3, wq.GetLetterDescriptions().Tables[0].Rows.Count);

                // Scores were inserted with seq_no 2 before seq_no 1, yet the history returns A
                // then B, which is seq_no order.
                DataTable scores = wq.ReadPointScoreHistory("WQ-1").DataSource.Tables["PointScore"];
                Assert.Equal(new[] { "A", "B" }, scores.Rows.Cast<DataRow>().Select(r => (string)r["model_type"]));
                // 32 is wq.scanner's role id, and the image stored for WQ-4 is found under it,
                // while WQ-1 has none.
                DataRow image = wq.getImageData("WQ-4", 32).Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "A", new byte[] { 7 } }, new[] { image["applicant_type"], image["image"] });
                Assert.Empty(wq.getImageData("WQ-1", 32).Rows);
                DatabaseFixture.Execute("insert into contract_detail (application_number, identification_code, financed_amount) values ('WQ-1', 1, 30000), ('WQ-1', 2, 20000)");
                // The two contract rows add up: 30000 + 20000 = 50000.
                Assert.Equal(50000m, wq.GetNFA("WQ-1"));
            }
        }
    }
}
