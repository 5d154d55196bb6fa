using System;
using System.Collections.Generic;

namespace CAP.Business.Contracts.WorkQueue
{
    /// <summary>
    /// An applicant's phone entry of an application (view WorkQueueEntity) with the phone and fax
    /// verification rows of the application.
    /// </summary>
    [Serializable]
    public class WorkQueueEntity
    {
        public string APPLICATION_NUMBER { get; set; }
        public string IDENTIFICATION_CODE { get; set; }
        public string IDENTIFICATION_NUMBER { get; set; }
        public List<PhoneVerification> PhoneFaxVerification { get; set; } = new List<PhoneVerification>();
    }
}
