using System.Collections;
using CAP.Business.Contracts.Proposal;
using CAP.Business.Contracts;
using NetSol.Core.Entities.Collection;

namespace NFS.Persistence.DAL.Proposal
{
    /// <summary>
    /// A proposal as contract objects, each list read from and written to the table of its item class.
    /// </summary>
    public class ProposalEntityPO : DataAccessObject
    {
        public ProposalEntityPO(UserInfo user) : base(user)
        {
        }

        /// <summary>
        /// The proposal whose lists hold the rows matching the filter; none when it has no
        /// APPLICATION row.
        /// </summary>
        public GenericCollection<ProposalEntity> Read(Hashtable filter)
        {
            return ReadEntity<ProposalEntity, GenericCollection<ProposalEntity>>(filter, entity => entity.APPLICATION);
        }

        public void InsertEntity(ProposalEntity entity)
        {
            WriteEntity(entity, false);
        }

        /// <summary>
        /// Writes the items, replacing the stored rows of the same keys.
        /// </summary>
        public void UpdateEntity(ProposalEntity entity)
        {
            WriteEntity(entity, true);
        }
    }
}
