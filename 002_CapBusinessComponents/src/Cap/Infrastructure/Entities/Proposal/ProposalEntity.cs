using System;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// A proposal: its application, applicants with their exposure findings, assets and
    /// contracts, all in one DataSet.
    /// </summary>
    [Serializable]
    public class ProposalEntity : BusinessEntity
    {
        public ProposalEntity()
        {
            ApplicationData = new ApplicationEntity(ds);
        }

        public ApplicationEntity ApplicationData { get; private set; }
    }
}
