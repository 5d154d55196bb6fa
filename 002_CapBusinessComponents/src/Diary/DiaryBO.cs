/*
 * Handles diary events and reminders. A DiaryEventPO created in the constructor serves
 * ReadDiaryGrid and is released by Dispose. The other methods build their own persistence objects:
 * a DiaryEntityPO for the generic single-row reads, a ReminderPO per reminder call, and a fresh
 * DiaryEventPO for AddDiaryEvent. Reads return a new entity filled by the persistence call.
 * Exceptions go to ExceptionHandler under "BusinessPolicy", except in AddDiaryEvent, which returns
 * 0 instead.
 */
using Cap.Persistence.Components.Diary;
using Cap.Infrastructure.Entities.Diary;
using Cap.Exceptions;

namespace Cap.Business.Components.Diary
{
    public class DiaryBO : BusinessObject, System.IDisposable
    {
        public DiaryBO ()
        {
            PO = new DiaryEventPO ();
        }

        public Cap.Business.Contracts.Diary.GetDiaryEntity ReadDiaryGen (string applicationNumber)
        {
            Cap.Business.Contracts.Diary.GetDiaryEntity diaryEntity = new Cap.Business.Contracts.Diary.GetDiaryEntity ();
            try
            {
                // A separate DiaryEntityPO built with a null argument runs this query instead of
                // PO. Its parameters go by name in a Hashtable, here under the
                // "APPLICATION_NUMBER" key.
                var diaryPo = new NFS.Persistence.DAL.Diary.DiaryEntityPO (null);
                System.Collections.Hashtable parameters = new System.Collections.Hashtable ();
                parameters.Add ("APPLICATION_NUMBER", applicationNumber);
                SolvaBex.Core.Entities.Collection.GenericCollection<Cap.Business.Contracts.Diary.GetDiaryEntity> diaries = diaryPo.ReadDiary (parameters);
                // Only the first row is kept; with no rows, the empty GetDiaryEntity created above
                // is returned.
                if (diaries.HasRows)
                {
                    diaryEntity = diaries[0];
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }
            return diaryEntity;
        }

        public Cap.Business.Contracts.ReminderEntity ReadReminderGen (string UserName)
        {
            Cap.Business.Contracts.ReminderEntity reminderEntity = new Cap.Business.Contracts.ReminderEntity ();
            try
            {
                var diaryPo = new NFS.Persistence.DAL.Diary.DiaryEntityPO (null);
                System.Collections.Hashtable parameters = new System.Collections.Hashtable ();
                // Same pattern as ReadDiaryGen, keyed by "USER_NME"; only the first reminder row
                // is returned, or an empty ReminderEntity when there is none.
                parameters.Add ("USER_NME", UserName);
                SolvaBex.Core.Entities.Collection.GenericCollection<Cap.Business.Contracts.ReminderEntity> reminders = diaryPo.ReadReminder (parameters);
                if (reminders.HasRows)
                {
                    reminderEntity = reminders[0];
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }
            return reminderEntity;
        }

        public DiaryEntry ReadDiaryGrid (string application_number)
        {
            DiaryEntry diaryEntry = new DiaryEntry ();
            try
            {
                ((DiaryEventPO) PO).Read (application_number, diaryEntry.DataSource);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }

            return diaryEntry;
        }

        public Reminder ReadReminders (string userName)
        {
            Reminder reminderEntry = new Reminder ();
            try
            {
                ReminderPO reminderPO = new ReminderPO ();
                // Reminders are read before their attachments, and both calls fill the same
                // DataSource.
                reminderPO.Read (userName, reminderEntry.DataSource);
                reminderPO.ReadReminderAttachements (userName, reminderEntry.DataSource);
                reminderPO.Dispose ();
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }

            return reminderEntry;
        }

        public Reminder ReadReminder (decimal reminderId)
        {
            Reminder reminderEntry = new Reminder ();
            try
            {
                ReminderPO reminderPO = new ReminderPO ();
                // Same two-step read as ReadReminders, selected by reminderId instead of user
                // name.
                reminderPO.ReadReminder (reminderId, reminderEntry.DataSource);
                reminderPO.ReadReminderAttachements (reminderId, reminderEntry.DataSource);
                reminderPO.Dispose ();
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }

            return reminderEntry;
        }

        public void ClearReminderCount (string reminderIds)
        {
            try
            {
                ReminderPO reminderPO = new ReminderPO ();
                // reminderIds is passed through unchanged as one string.
                reminderPO.ClearReminderCount (reminderIds);
                reminderPO.Dispose ();
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.HandleException (ex, "BusinessPolicy");
            }
        }

        public decimal AddDiaryEvent (string applicationNumber, string statusCode, string eventType,
                                    string userName, string userRole, string messageText,
                                    string localMessageText, string eventCode)

        {
            decimal eventId;

            try
            {
                // A new DiaryEventPO is created for each insert rather than using PO.
                DiaryEventPO diaryPO = new DiaryEventPO ();
                eventId = diaryPO.InsertDiary (applicationNumber, statusCode, eventType,
                                        userName, userRole, messageText, localMessageText,
                                        eventCode);
            }
            catch (System.Exception)
            {
                // The exception is not passed to ExceptionHandler, so a return of 0 is the only
                // sign of failure.
                eventId = 0;
            }

            return eventId;
        }

        ~DiaryBO ()
        {
            Dispose (false);
        }

        public void Dispose ()
        {
            Dispose (true);
            System.GC.SuppressFinalize (this);
        }

        protected virtual void Dispose (bool disposing)
        {
            // Only the constructor's DiaryEventPO is released here, and clearing PO makes repeated
            // calls do nothing. The finalizer path passes false and skips this.
            if (disposing && PO != null)
            {
                ((DiaryEventPO) PO).Dispose ();
                PO = null;
            }
        }
    }
}
