/*
 * Loads reminders into the DataSet table "Reminder" and their attachments into
 * "ReminderAttachment", either for all of a user's reminders or for one reminder id, and resets
 * counts for a list of reminder ids.
 */
using System.Data;

namespace Cap.Persistence.Components.Diary
{
    /// <summary>
    /// User reminders (REMINDER) and their attachments (REMINDER_ATTACHMENT).
    /// </summary>
    public class ReminderPO : PersistenceObject
    {
        public override void Read(string userName, DataSet ds)
        {
            Fill(ds, "Reminder", "select * from reminder where user_nme = @p0", userName);
        }

        public void ReadReminder(decimal reminderId, DataSet ds)
        {
            Fill(ds, "Reminder", "select * from reminder where reminder_id = @p0", reminderId);
        }

        public void ReadReminderAttachements(string userName, DataSet ds)
        {
            // Attachments have no user column, so they are reached through the join on
            // reminder_id; selecting only a.* keeps the same columns as the by-id overload.
            Fill(ds, "ReminderAttachment", "select a.* from reminder_attachment a join reminder r on r.reminder_id = a.reminder_id where r.user_nme = @p0", userName);
        }

        public void ReadReminderAttachements(decimal reminderId, DataSet ds)
        {
            Fill(ds, "ReminderAttachment", "select * from reminder_attachment where reminder_id = @p0", reminderId);
        }

        /// <summary>
        /// Sets the count of each reminder in the comma-separated id list to 0.
        /// </summary>
        public void ClearReminderCount(string reminderIds)
        {
            // The list is split and cast in the database, so "3,7" updates reminders 3 and 7 in
            // one statement; a non-numeric entry makes the cast and the update fail.
            Execute("update reminder set reminder_count = 0 where reminder_id = any(string_to_array(@p0, ',')::numeric[])", reminderIds);
        }
    }
}
