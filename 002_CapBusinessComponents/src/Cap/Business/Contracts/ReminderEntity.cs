using System;

namespace Cap.Business.Contracts
{
    /// <summary>
    /// One reminder of a user.
    /// </summary>
    [Serializable]
    public class ReminderEntity
    {
        public decimal REMINDER_ID { get; set; }
        public string REMINDER_TXT { get; set; }
    }
}
