namespace Cap.Persistence.Components.Proposal
{
    /// <summary>
    /// The blacklist search of the proposal; ProposalBO only disposes it.
    /// </summary>
    public class BlackListSearchPO : PersistenceObject
    {
    }
}
