/*
 * Checks the diary business objects against the shared database. The constructor clears the
 * 'DIARY-' applications, the 'diary.' reminder users and the 9101–9103 reminder ids before each
 * test, then reseeds an event code, three reminders with their attachments, and two applicant
 * types. DiaryBO adds and numbers events, reads the grid and handles reminders.
 * DiaryEntryProcessBO inserts, updates, deletes and reads entities that NewEntry builds. Every
 * object is disposed through a using block.
 */
using System;
using System.Data;
using Cap.Business.Components.Diary;
using Cap.Business.Components.WorkQueue;
using Cap.Infrastructure.Entities.Diary;
using Cap.Infrastructure.Entities.Enum;
using Xunit;

namespace Cap.Tests
{
    /// <summary>
    /// The shared collection keeps these tests serial with the other classes that write
    /// applicant_type.
    /// </summary>
    [Collection("Database")]
    public class DiaryTests
    {
        public DiaryTests()
        {
            // The upsert leaves event 00750 with the expected English text even if another run
            // already created it. Reminders 9101 and 9102 belong to diary.r, and 9103 belongs to
            // diary.s. Their attachment counts are 2, 1 and 1.
            DatabaseFixture.Execute(@"
                delete from diary_entry where application_number like 'DIARY-%';
                delete from reminder where user_nme like 'diary.%';
                delete from reminder_attachment where reminder_id between 9101 and 9103;
                delete from applicant_type where application_number like 'DIARY-%';
                insert into event_codelookup values ('00750', 'Diary test event', '日记') on conflict (event_cde) do update set event_dsc = excluded.event_dsc;
                insert into reminder values (9101, 'diary.r', 'Call back', 3), (9102, 'diary.r', 'Send form', 1), (9103, 'diary.s', 'Other', 2);
                insert into reminder_attachment values (9101, 'a.pdf'), (9101, 'b.pdf'), (9102, 'c.pdf'), (9103, 'd.pdf');
                insert into applicant_type (application_number, identification_code, applicant_type, main_applicant) values ('DIARY-3', 1, 'I', 'Y'), ('DIARY-3', 2, 'G', 'N');");
        }

        [Fact]
        public void DiaryEventsGetTheNextNumberAndShowInTheGrid()
        {
            using (DiaryBO diary = new DiaryBO())
            {
                // AddDiaryEvent returns the next increment number for the application: 1, then 2.
                // An unknown event code "X" returns 0 and writes no row, which the two-row grid
                // count confirms.
                Assert.Equal(1m, diary.AddDiaryEvent("DIARY-1", "05", "A", "diary.u", "FC", "Opened", "打开", "00750"));
                Assert.Equal(2m, diary.AddDiaryEvent("DIARY-1", "05", "M", "diary.u", "FC", "Noted", "", "00750"));
                Assert.Equal(0m, diary.AddDiaryEvent("DIARY-1", "05", "M", "diary.u", "FC", "Bad code", "", "X"));

                DiaryEntry grid = diary.ReadDiaryGrid("DIARY-1");
                Assert.Equal(2, grid.DiaryEntryData.Rows.Count);
                Assert.Equal("Noted", grid.DiaryEntryData[1].USER_MESSAGE_TEXT);
                // The event code "00750" comes back as the number 750, without its leading zeros.
                Assert.Equal(750, grid.DiaryEntryData[1].EVENT_NUMBER);
                Assert.Equal("DIARY-1", diary.ReadDiaryGen("DIARY-1").APPLICATION_NUMBER);
                // An application with no entries still returns an object, just one whose
                // APPLICATION_NUMBER is null.
                Assert.Null(diary.ReadDiaryGen("DIARY-none").APPLICATION_NUMBER);
            }
        }

        [Fact]
        public void RemindersComeWithTheirAttachmentsAndTheirCountClears()
        {
            using (DiaryBO diary = new DiaryBO())
            {
                // Only diary.r's reminders are returned, along with their 2 + 1 = 3 attachments.
                // Reminder 9103's attachment is left out.
                DataSet all = diary.ReadReminders("diary.r").DataSource;
                Assert.Equal(2, all.Tables["Reminder"].Rows.Count);
                Assert.Equal(3, all.Tables["ReminderAttachment"].Rows.Count);

                // The ids are passed as one comma-separated string. Reminder 9103 is not in the
                // list, so it keeps its count of 2.
                diary.ClearReminderCount("9101,9102");
                DataSet one = diary.ReadReminder(9101).DataSource;
                Assert.Equal(0, one.Tables["Reminder"].Rows[0]["reminder_count"]);
                Assert.Equal(2, one.Tables["ReminderAttachment"].Rows.Count);
                Assert.Equal(2, diary.ReadReminder(9103).DataSource.Tables["Reminder"].Rows[0]["reminder_count"]);

                Assert.Equal("Other", diary.ReadReminderGen("diary.s").REMINDER_TXT);
            }
        }

        /// <summary>
        /// Builds a one-row entity at a fixed time for event 750 and identification code 1.
        /// INCREMENT_NUMBER is left unset, so Insert must assign it.
        /// </summary>
        private static DiaryEntry NewEntry(string type, string text)
        {
            DiaryEntry entry = new DiaryEntry();
            DataRow row = entry.DiaryEntryData.NewRow();
            row["APPLICATION_NUMBER"] = "DIARY-3";
            row["DMS_DATE"] = new DateTime(2024, 5, 1, 10, 0, 0);
            row["EVENT_NUMBER"] = 750;
            row["EVENT_TYPE"] = type;
            row["IDENTIFICATION_CODE"] = 1m;
            row["USER_MESSAGE_TEXT"] = text;
            entry.DiaryEntryData.Rows.Add(row);
            return entry;
        }

        [Fact]
        public void WorkQueueDiaryEntriesAreNumberedAndTypeATakesTheEventText()
        {
            using (DiaryEntryProcessBO process = new DiaryEntryProcessBO())
            {
                // Expects a type 'A' entry to have its typed text replaced by the event
                // description. A type 'M' entry keeps what the user typed and gets increment
                // number 2.
                process.Insert(NewEntry("A", "typed by user"));
                process.Insert(NewEntry("M", "typed by user"));

                DiaryEntry grid = process.Read("DIARY-3");
                Assert.Equal("Diary test event", grid.DiaryEntryData[0].USER_MESSAGE_TEXT);
                Assert.Equal(2, grid.DiaryEntryData[1].INCREMENT_NUMBER);
                Assert.Equal("typed by user", grid.DiaryEntryData[1].USER_MESSAGE_TEXT);

                // The changed text is persisted with Update. DataRow.Delete only marks row 0 as
                // deleted, and Delete(grid) then removes it from the database.
                grid.DiaryEntryData[1].USER_MESSAGE_TEXT = "changed";
                process.Update(grid);
                grid.DiaryEntryData[0].Delete();
                process.Delete(grid);

                // Reads one entry by its full key: application, time, event, type, identification
                // code 1 and increment 2.
                DiaryEntry one = process.Read("DIARY-3", new DateTime(2024, 5, 1, 10, 0, 0), (DiaryEventsEnum)750, "M", 1m, 2m);
                Assert.Equal("changed", one.DiaryEntryData[0].USER_MESSAGE_TEXT);
                Assert.Equal(1, process.Read("DIARY-3").DiaryEntryData.Rows.Count);

                // Both seeded applicant types for DIARY-3 are returned.
                Assert.Equal(2, process.ReadApplicantType("DIARY-3").DataSource.Tables["APPLICANT_TYPE"].Rows.Count);
            }
        }
    }
}
