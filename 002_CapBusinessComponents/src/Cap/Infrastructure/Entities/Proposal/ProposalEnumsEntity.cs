using System;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// The enum lists of the proposal screen ("ProposalEnum").
    /// </summary>
    [Serializable]
    public class ProposalEnumsEntity : BusinessEntity
    {
    }
}
