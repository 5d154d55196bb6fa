using System;

namespace Cap.Infrastructure.Entities.WorkQueue
{
    /// <summary>
    /// Search options of the application register: the applications put in from FromDate to
    /// ToDate (whole days), of StatusCode unless it is null, of UserName as in ProposalCPSearchOpts.
    /// </summary>
    [Serializable]
    public class ApplicationRegisterSearchOpts
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public string StatusCode { get; set; }
        public string UserName { get; set; }
    }
}
