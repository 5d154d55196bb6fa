/*
 * Loads an application's repayment schedule into the PMS_RENTAL_DETAIL table of a DataSet, ordered
 * by identification code and then installment number, and writes it back. Insert, Update and
 * Delete differ only in the row states they hand to Save.
 */
using System.Data;

namespace Cap.Persistence.Components.RepaymentSchedule
{
    /// <summary>
    /// The repayment (rental) schedules of an application's contracts (PMS_RENTAL_DETAIL).
    /// </summary>
    public class RepaymentSchedulePO : PersistenceObject
    {
        private const string Schedule = "PMS_RENTAL_DETAIL";

        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, Schedule, "select * from pms_rental_detail where application_number = @p0 order by identification_code, installment_no", applicationNumber);
        }

        public override void Insert(DataSet ds)
        {
            Save(ds, Schedule, DataViewRowState.Added);
        }

        public override void Update(DataSet ds)
        {
            // Deleted is included so that rows removed from the DataSet are passed to Save along
            // with added and changed ones.
            Save(ds, Schedule, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted);
        }

        /// <summary>
        /// Deletes the DataSet's schedule rows from the database.
        /// </summary>
        public override void Delete(DataSet ds)
        {
            // Select() returns a separate array, so deleting rows while looping does not change
            // the collection being enumerated; rows still in the Added state are simply dropped by
            // Delete.
            foreach (DataRow row in ds.Tables[Schedule].Select())
            {
                row.Delete();
            }
            Save(ds, Schedule, DataViewRowState.Deleted);
        }
    }
}
