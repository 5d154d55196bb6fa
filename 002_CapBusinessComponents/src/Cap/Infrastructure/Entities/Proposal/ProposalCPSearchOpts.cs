using System;

namespace Cap.Infrastructure.Entities.Proposal
{
    /// <summary>
    /// Search options of the proposal control panel; an option left null does not filter. The
    /// applications are those of UserName; an authorized user who leaves it null sees all.
    /// </summary>
    [Serializable]
    public class ProposalCPSearchOpts
    {
        public string ApplicationNumber { get; set; }
        public string StatusCode { get; set; }
        public string UserName { get; set; }
        public string VehicleType { get; set; }
        public int? ProductType { get; set; }
    }
}
