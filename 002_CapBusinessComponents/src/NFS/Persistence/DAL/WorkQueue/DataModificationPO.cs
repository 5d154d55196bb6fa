/*
 * Reads DataModification rows by column values into a collection.
 */
using System.Collections;
using CAP.Business.Contracts;
using CAP.Business.Contracts.WorkQueue;
using SolvaBex.Core.Entities.Collection;

namespace NFS.Persistence.DAL.WorkQueue
{
    /// <summary>
    /// Data-modification records (DATAMODIFICATION) as contract objects.
    /// </summary>
    public class DataModificationPO : DataAccessObject
    {
        public DataModificationPO(UserInfo user) : base(user)
        {
        }

        public GenericCollection<DataModification> ReadDataModification(Hashtable filter)
        {
            // Every filter value is sent as a parameter, @p0, @p1 and so on, while the keys go
            // into the query text as they are.
            return Read<DataModification, GenericCollection<DataModification>>(filter);
        }
    }
}
