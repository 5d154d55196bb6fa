using System;
using System.Data;

namespace Cap.Persistence.Components.WorkQueue
{
    /// <summary>
    /// The diary entries of the work queue (DIARY_ENTRY) and the event texts they take.
    /// </summary>
    public class DiaryEntryProcessPO : PersistenceObject
    {
        public void Read(string applicationNumber, DateTime dmsDate, int eventNumber, string eventType, decimal identificationCode, decimal incrementNumber, DataSet ds)
        {
            Fill(ds, "DIARY_ENTRY", "select * from diary_entry where application_number = @p0 and dms_date = @p1 and event_number = @p2 and event_type = @p3 and identification_code = @p4 and increment_number = @p5",
                applicationNumber, dmsDate, eventNumber, eventType, identificationCode, incrementNumber);
        }

        public void ReadGrid(string applicationNumber, DataSet ds)
        {
            Fill(ds, "DIARY_ENTRY", "select * from diary_entry where application_number = @p0 order by increment_number", applicationNumber);
        }

        public override void Insert(DataSet ds)
        {
            Save(ds, "DIARY_ENTRY", DataViewRowState.Added);
        }

        public override void Update(DataSet ds)
        {
            Save(ds, "DIARY_ENTRY", DataViewRowState.ModifiedCurrent);
        }

        public override void Delete(DataSet ds)
        {
            Save(ds, "DIARY_ENTRY", DataViewRowState.Deleted);
        }

        /// <summary>
        /// The application's next increment number, or 0 when it has no diary entry yet.
        /// </summary>
        public int GetEventIncrementNumber(string applicationNumber)
        {
            return Convert.ToInt32(Scalar("select coalesce(max(increment_number) + 1, 0) from diary_entry where application_number = @p0", applicationNumber));
        }

        /// <summary>
        /// The description of the event code with this number (700 is 00700), or null.
        /// </summary>
        public string GetEventMessageText(int eventNumber)
        {
            return (string)Scalar("select event_dsc from event_codelookup where event_cde = lpad(@p0::text, 5, '0')", eventNumber);
        }
    }
}
