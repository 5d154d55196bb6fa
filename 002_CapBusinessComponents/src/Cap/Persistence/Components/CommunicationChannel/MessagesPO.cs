/*
 * Reads messages into the caller's DataSet by application or by receiving user, in message_id
 * order both times. It also lists who can receive a message about an application. Insert, Update
 * and Delete each save only the MESSAGES rows in their own row state.
 */
using System.Data;

namespace Cap.Persistence.Components.CommunicationChannel
{
    /// <summary>
    /// The messages about applications (MESSAGES).
    /// </summary>
    public class MessagesPO : PersistenceObject
    {
        public override void Read(string applicationNumber, DataSet ds)
        {
            Fill(ds, "MESSAGES", "select * from messages where application_number = @p0 order by message_id", applicationNumber);
        }

        public void ReadMessageByUserId(string userId, DataSet ds)
        {
            Fill(ds, "MESSAGES", "select * from messages where to_user_nme = @p0 order by message_id", userId);
        }

        /// <summary>
        /// The users a message about the application can go to: its owner and those who wrote about it.
        /// </summary>
        public void ReadRecepientUserId(string applicationNumber, DataSet ds)
        {
            // The union drops duplicates, so an owner who also wrote about the application appears
            // once. Every row takes the column name recepient_user_id from the first select.
            Fill(ds, "Recepients", "select user_name as recepient_user_id from application where application_number = @p0 union select from_user_nme from messages where application_number = @p0", applicationNumber);
        }

        public override void Insert(DataSet ds)
        {
            Save(ds, "MESSAGES", DataViewRowState.Added);
        }

        public override void Update(DataSet ds)
        {
            Save(ds, "MESSAGES", DataViewRowState.ModifiedCurrent);
        }

        public override void Delete(DataSet ds)
        {
            // Only rows marked with DataRow.Delete are in the Deleted state; a row taken off with
            // Rows.Remove is detached and is not passed on.
            Save(ds, "MESSAGES", DataViewRowState.Deleted);
        }
    }
}
