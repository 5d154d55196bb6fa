using System.Collections;
using CAP.Business.Contracts.Proposal;
using CAP.Business.Contracts;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// Applications (APPLICATION) as contract objects.
    /// </summary>
    public class APPLICATIONPO : DataAccessObject
    {
        public APPLICATIONPO(UserInfo user) : base(user)
        {
        }

        /// <summary>
        /// The templates (status 98) of the user given under USER_NME.
        /// </summary>
        public GenericCollection<APPLICATION> ReadTemplate(Hashtable filter)
        {
            return Read<APPLICATION, GenericCollection<APPLICATION>>(new Hashtable { { "USER_NAME", filter["USER_NME"] }, { "STATUS_CODE", "98" } });
        }
    }
}
