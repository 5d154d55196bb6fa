/*
 * Checks the event code entity. Reflection over its public static properties expects 53 diary
 * event codes, none of them null. Descriptions are looked up by code, and an unknown code gives an
 * empty string. A second test runs English and local lookups of two different codes at the same
 * time and expects every result to match its own code.
 */
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Cap.Infrastructure.Entities.EventCode;
using Xunit;

namespace Cap.Tests
{
    [Collection("Database")]
    public class EventCodeTests
    {
        [Fact]
        public void EveryBoundEventCodeShipsAndItsDescriptionsAreLookedUpByCode()
        {
            // Each static property value is cast to DiaryEventCode, so a property of any other
            // type would throw here.
            DiaryEventCode[] codes = typeof(EventCodeEntity).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Select(p => (DiaryEventCode)p.GetValue(null)).ToArray();
            Assert.Equal(53, codes.Length);
            Assert.DoesNotContain(null, codes);
            Assert.Equal("00705", EventCodeEntity.Application_Status_Change.EventCode);

            EventCodeEntity entity = EventCodeEntity.GetEventCodeEntity();
            Assert.Equal("Application status changed", entity.GetEventDescription("00705"));
            Assert.Equal("申请状态已变更", entity.GetEventLocalDescription("00705"));
            Assert.Equal("", entity.GetEventDescription("99999"));
        }

        [Fact]
        public void LookupsOfTwoCodesAtOnceEachGetTheirOwnDescription()
        {
            EventCodeEntity entity = EventCodeEntity.GetEventCodeEntity();
            // Runs 3000 lookups of each code on separate tasks and counts wrong answers. Zero
            // means concurrent lookups never return the other code's description.
            Task<int> status = Task.Run(() => Enumerable.Range(0, 3000).Count(i => entity.GetEventDescription("00705") != "Application status changed"));
            Task<int> forwarded = Task.Run(() => Enumerable.Range(0, 3000).Count(i => entity.GetEventLocalDescription("00706") != "申请已转发"));
            Assert.Equal(0, status.Result + forwarded.Result);
        }
    }
}
