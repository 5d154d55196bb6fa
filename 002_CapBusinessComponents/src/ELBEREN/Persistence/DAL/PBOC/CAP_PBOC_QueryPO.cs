/*
 * Returns the CAP_PBOC_Query rows matching a Hashtable filter as a GenericCollection, using the
 * base class's generic Read. The constructor only passes the user on.
 */
using System.Collections;
using CAP.Business.Contracts;
using CAP.Business.Contracts.PBOC;
using NFS.Persistence.DAL;
using SolvaBex.Core.Entities.Collection;

namespace ELBEREN.Persistence.DAL.PBOC
{
    /// <summary>
    /// The PBOC query rows of the view CAP_PBOC_QUERY.
    /// </summary>
    public class CAP_PBOC_QueryPO : DataAccessObject
    {
        public CAP_PBOC_QueryPO(UserInfo user) : base(user)
        {
        }

        public GenericCollection<CAP_PBOC_Query> ReadCAP_PBOC_Query(Hashtable filter)
        {
            return Read<CAP_PBOC_Query, GenericCollection<CAP_PBOC_Query>>(filter);
        }
    }
}
