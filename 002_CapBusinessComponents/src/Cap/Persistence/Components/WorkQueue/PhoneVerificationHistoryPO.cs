/*
 * Reads an application's phone verification history into the PHONEVERIFICATIONHISTORY table of a
 * DataSet, and saves rows back by their state. Reads cover either every identification, ordered by
 * identification code and history sequence, or one identification's rows by sequence.
 */
using System.Data;

namespace Cap.Persistence.Components.WorkQueue
{
    /// <summary>
    /// The history of an application's phone verifications (PHONEVERIFICATIONHISTORY).
    /// </summary>
    public class PhoneVerificationHistoryPO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "PHONEVERIFICATIONHISTORY", "select * from phoneverificationhistory where application_number = @p0 order by identification_code, history_seq", applicationNumber);
        }

        public void Read(string applicationNumber, string identificationCode, DataSet ds)
        {
            // The code is cast to numeric inside the query, so a non-numeric string makes the
            // query fail.
            Fill(ds, "PHONEVERIFICATIONHISTORY", "select * from phoneverificationhistory where application_number = @p0 and identification_code = @p1::numeric order by history_seq", applicationNumber, identificationCode);
        }

        public override void Insert(DataSet ds)
        {
            Save(ds, "PHONEVERIFICATIONHISTORY", DataViewRowState.Added);
        }

        public override void Update(DataSet ds)
        {
            Save(ds, "PHONEVERIFICATIONHISTORY", DataViewRowState.ModifiedCurrent);
        }
    }
}
