/*
 * Returns the AFFILIATED_COMPANY_LOOKUP rows that match the filter, taken out of the collection as
 * a List.
 */
using System.Collections;
using System.Collections.Generic;
using CAP.Business.Contracts.Proposal;
using CAP.Business.Contracts;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// The companies affiliated with dealers (view AFFILIATED_COMPANY_LOOKUP).
    /// </summary>
    public class AFFILIATED_COMPANY_LOOKUPPO : DataAccessObject
    {
        public AFFILIATED_COMPANY_LOOKUPPO(UserInfo user) : base(user)
        {
        }

        public List<AFFILIATED_COMPANY_LOOKUP> ReadList(Hashtable filter)
        {
            // A two-entry filter becomes "where k1 = @p0 and k2 = @p1", in the order the Hashtable
            // enumerates its entries.
            return Read<AFFILIATED_COMPANY_LOOKUP, GenericCollection<AFFILIATED_COMPANY_LOOKUP>>(filter).m_current;
        }
    }
}
