using System;

namespace CAP.Business.Contracts.PBOC
{
    /// <summary>
    /// One PBOC request of an application with the status of its response (view CAP_PBOC_QUERY).
    /// </summary>
    [Serializable]
    public class CAP_PBOC_Query
    {
        public string APPLICATION_NUMBER { get; set; }
        public int SEQ_NO { get; set; }
        public int REQUEST_IND { get; set; }
        public string RESPONSE_STATUS { get; set; }
    }
}
