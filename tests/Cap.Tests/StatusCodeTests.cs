/*
 * Checks StatusCodeEntity's static status pairs, code translations, descriptions and colours, and
 * the status lists and Is* decisions it derives from them.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Cap.Infrastructure.Entities.StatusCode;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class StatusCodeTests
    {
        /// <summary>
        /// Sorts the codes so that list assertions ignore row order.
        /// </summary>
        private static string[] Codes(DataSet statuses)
        {
            return statuses.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["STATUS_CODE"]).OrderBy(c => c).ToArray();
        }

        [Fact]
        public void EveryBoundStatusPairShipsAndCodesTranslate()
        {
            // Reflects over every public static property, so adding a status without updating the
            // count of 44 fails here.
            StatusCode[] statuses = typeof(StatusCodeEntity).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Select(p => (StatusCode)p.GetValue(null)).ToArray();
            Assert.Equal(44, statuses.Length);
            Assert.DoesNotContain(null, statuses);

            StatusCodeEntity entity = StatusCodeEntity.GetStatusCodeEntity();
            Assert.Equal("11", entity.GetApplicationStatusCode(StatusCodeEntity.WIDTHDRAWN.RequestStatusCode));
            Assert.Equal("05", entity.GetRequestStatusCode("04"));
            // An unknown code translates to an empty string.
            Assert.Equal("", entity.GetRequestStatusCode("999"));
            Assert.Equal("Withdrawn", entity.GetApplicationStatusCodeDescription("11"));
            Assert.Equal("新建", entity.GetRequestStatusCodeLocalDescription("06"));
            Assert.Equal("Red", entity.GetRequestStatusCodeColor("02"));

            // Two tasks hit the same instance with 3000 lookups each; every answer that differs is
            // counted, and zero is expected.
            Task<int> withdrawn = Task.Run(() => Enumerable.Range(0, 3000).Count(i => entity.GetApplicationStatusCodeDescription("11") != "Withdrawn"));
            Task<int> red = Task.Run(() => Enumerable.Range(0, 3000).Count(i => entity.GetRequestStatusCodeColor("02") != "Red"));
            Assert.Equal(0, withdrawn.Result + red.Result);
        }

        [Fact]
        public void StatusListsAndDecisionRulesFollowTheStatusType()
        {
            StatusCodeEntity entity = StatusCodeEntity.GetStatusCodeEntity();
            Assert.Equal(new[] { "01", "02", "03", "54" }, Codes(entity.GetAppApprovedStatuses()));
            Assert.Equal(new[] { "01", "02", "03", "80" }, Codes(entity.GetReqApprovedStatuses()));
            Assert.Equal(new[] { "09", "10", "69", "70", "71", "72", "73" }, Codes(entity.GetReqRecommendationStatuses()));
            // Not sorted: reminder statuses are expected in the order 06, then 05.
            Assert.Equal(new[] { "06", "05" }, entity.GetReminderStatuses().Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["STATUS_CODE"]));
            // The all-statuses list is expected to have 44 rows, matching the property count
            // above.
            Assert.Equal(44, entity.GetAppAllStatuses().Tables[0].Rows.Count);

            Assert.True(entity.IsFinalRequestStatus("04"));
            Assert.False(entity.IsFinalApplicationStatus("05"));
            // Surrounding spaces are expected to be ignored.
            Assert.True(entity.IsApprovalRequestStatus(" 02 "));
            Assert.False(entity.IsApprovalApplicationStatus("03"));
            Assert.True(entity.IsRecommendedRequestStatus("69"));
            // 81 is not in the recommendation list checked above, so it is not a recommended
            // status.
            Assert.False(entity.IsRecommendedRequestStatus("81"));
        }
    }
}
