/*
 * Reads rows of the GetDiaryEntity and ReminderEntity views through the base Read, which turns
 * each filter entry into one column condition, joined with and.
 */
using System.Collections;
using CAP.Business.Contracts;
using Cap.Business.Contracts;
using Cap.Business.Contracts.Diary;
using SolvaBex.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Diary
{
    /// <summary>
    /// Diary entries (view GetDiaryEntity) and reminders (view ReminderEntity) by column values.
    /// </summary>
    public class DiaryEntityPO : DataAccessObject
    {
        /// <summary>
        /// The user goes only to the base constructor, which ignores it.
        /// </summary>
        public DiaryEntityPO(UserInfo user) : base(user)
        {
        }

        public GenericCollection<GetDiaryEntity> ReadDiary(Hashtable filter)
        {
            return Read<GetDiaryEntity, GenericCollection<GetDiaryEntity>>(filter);
        }

        public GenericCollection<ReminderEntity> ReadReminder(Hashtable filter)
        {
            // An empty filter returns every reminder, while a null filter throws once the base
            // enumerates it.
            return Read<ReminderEntity, GenericCollection<ReminderEntity>>(filter);
        }
    }
}
