/*
 * Looks up CAPAllUserName rows by column values, one object for each row.
 */
using System.Collections;
using CAP.Business.Contracts.ProposalDDL;
using CAP.Business.Contracts;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.ProposalDDL
{
    /// <summary>
    /// The users of each user's company (view CAPALLUSERNAME).
    /// </summary>
    public class CAPAllUserNamePO : DataAccessObject
    {
        public CAPAllUserNamePO(UserInfo user) : base(user)
        {
        }

        public GenericCollection<CAPAllUserName> Read(Hashtable filter)
        {
            // An empty Hashtable adds no where clause, so the query reads the whole view.
            return Read<CAPAllUserName, GenericCollection<CAPAllUserName>>(filter);
        }
    }
}
