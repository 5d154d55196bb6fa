using System;

namespace CAP.Business.Contracts
{
    /// <summary>
    /// Asks for the result of an intelligent call.
    /// </summary>
    [Serializable]
    public class IntelligentCallResultRequest
    {
        public string Application_Number { get; set; }
        public string CALL_ID { get; set; }
    }
}
