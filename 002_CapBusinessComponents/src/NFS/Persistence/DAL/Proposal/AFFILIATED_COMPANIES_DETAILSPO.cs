/*
 * Returns the AFFILIATED_COMPANIES_DETAILS rows that match the filter as a plain List instead of a
 * collection.
 */
using System.Collections;
using System.Collections.Generic;
using CAP.Business.Contracts.Proposal;
using CAP.Business.Contracts;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// The companies affiliated with dealers, with their details (AFFILIATED_COMPANIES_DETAILS).
    /// </summary>
    public class AFFILIATED_COMPANIES_DETAILSPO : DataAccessObject
    {
        public AFFILIATED_COMPANIES_DETAILSPO(UserInfo user) : base(user)
        {
        }

        public List<AFFILIATED_COMPANIES_DETAILS> ReadList(Hashtable filter)
        {
            // m_current is the list that Read has just filled, so the caller gets that list
            // itself, which is empty rather than null when nothing matches.
            return Read<AFFILIATED_COMPANIES_DETAILS, GenericCollection<AFFILIATED_COMPANIES_DETAILS>>(filter).m_current;
        }
    }
}
