using System;

namespace Cap.Infrastructure.Entities.Diary
{
    /// <summary>
    /// A user's reminders ("Reminder") and their attachments ("ReminderAttachment").
    /// </summary>
    [Serializable]
    public class Reminder : BusinessEntity
    {
    }
}
