/*
 * Reads an application's DATAMODIFICATION rows into a DataSet and saves back added or changed
 * rows. Deleted is not among the states Update passes to Save.
 */
using System.Data;

namespace Cap.Persistence.Components.WorkQueue
{
    /// <summary>
    /// The data-modification record of an application (DATAMODIFICATION).
    /// </summary>
    public class DataModificationPO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "DATAMODIFICATION", "select * from datamodification where application_number = @p0", applicationNumber);
        }

        public override void Update(DataSet ds)
        {
            Save(ds, "DATAMODIFICATION", DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
        }
    }
}
