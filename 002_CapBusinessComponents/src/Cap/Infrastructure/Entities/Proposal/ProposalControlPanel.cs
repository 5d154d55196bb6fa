using System;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// The proposal control panel: its work list, drop-down lists and interface-table rows.
    /// </summary>
    [Serializable]
    public class ProposalControlPanel : BusinessEntity
    {
    }
}
