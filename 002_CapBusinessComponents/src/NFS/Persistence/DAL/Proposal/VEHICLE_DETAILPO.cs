using System.Collections;
using CAP.Business.Contracts.Proposal;
using CAP.Business.Contracts;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// The assets of applications (VEHICLE_DETAIL) as contract objects.
    /// </summary>
    public class VEHICLE_DETAILPO : DataAccessObject
    {
        public VEHICLE_DETAILPO(UserInfo user) : base(user)
        {
        }

        /// <summary>
        /// The assets matching the filter, as a contract-system change request shows them.
        /// </summary>
        public GenericCollection<VEHICLE_DETAIL> ReadCMSChange(Hashtable filter)
        {
            return Read<VEHICLE_DETAIL, GenericCollection<VEHICLE_DETAIL>>(filter);
        }
    }
}
