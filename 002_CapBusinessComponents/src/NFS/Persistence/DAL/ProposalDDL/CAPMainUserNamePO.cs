/*
 * Looks up CAPMainUserName rows by column values, one object for each row.
 */
using System.Collections;
using CAP.Business.Contracts.ProposalDDL;
using CAP.Business.Contracts;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.ProposalDDL
{
    /// <summary>
    /// The users' own names (view CAPMAINUSERNAME).
    /// </summary>
    public class CAPMainUserNamePO : DataAccessObject
    {
        public CAPMainUserNamePO(UserInfo user) : base(user)
        {
        }

        public GenericCollection<CAPMainUserName> Read(Hashtable filter)
        {
            // A property with no column of the same name in the result is left at its default.
            return Read<CAPMainUserName, GenericCollection<CAPMainUserName>>(filter);
        }
    }
}
