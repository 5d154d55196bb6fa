using System;

namespace Cap.Business.Contracts.GenericInfos.IntelligentCallInterface
{
    /// <summary>
    /// The latest intelligent call logged for an applicant and the response it got.
    /// </summary>
    [Serializable]
    public class CallNumberSyncInfo
    {
        public string CALL_ID { get; set; }
        public string RESP_CODE { get; set; }
        public string RESP_MESSAGE { get; set; }
    }
}
