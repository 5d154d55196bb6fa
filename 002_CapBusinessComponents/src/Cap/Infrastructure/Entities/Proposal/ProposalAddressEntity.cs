using System;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// The districts, cities and provinces of a post code ("POST_CODE").
    /// </summary>
    [Serializable]
    public class ProposalAddressEntity : BusinessEntity
    {
    }
}
