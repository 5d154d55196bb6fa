/*
 * Reads an application's diary events in increment order and adds new ones. Each new event is
 * numbered one past the application's highest increment so far.
 */
using System;
using System.Data;

namespace Cap.Persistence.Components.Diary
{
    /// <summary>
    /// The diary events of an application (DIARY_ENTRY).
    /// </summary>
    public class DiaryEventPO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "DIARY_ENTRY", "select * from diary_entry where application_number = @p0 order by increment_number", applicationNumber);
        }

        /// <summary>
        /// Adds the event as the application's next increment number and returns that number.
        /// </summary>
        public decimal InsertDiary(string applicationNumber, string statusCode, string eventType, string userName, string userRole, string messageText, string localMessageText, string eventCode)
        {
            // One statement finds max(increment_number) and inserts the row. With no events,
            // coalesce gives 0, so the first event gets 1, then 2 and 3 follow. Returning sends
            // the new number back as the scalar.
            return Convert.ToDecimal(Scalar("insert into diary_entry (application_number, increment_number, dms_date, event_number, event_type, status_code, user_name, user_role, user_message_text, local_message_text) select @p0, coalesce(max(increment_number), 0) + 1, localtimestamp, @p7::int, @p2, @p1, @p3, @p4, @p5, @p6 from diary_entry where application_number = @p0 returning increment_number",
                applicationNumber, statusCode, eventType, userName, userRole, messageText, localMessageText, eventCode));
        }
    }
}
