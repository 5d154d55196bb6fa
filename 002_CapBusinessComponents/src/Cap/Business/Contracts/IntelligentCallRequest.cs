using System;
using System.Collections.Generic;
using Cap.Business.Contracts.GenericInfos.IntelligentCallInterface;

namespace CAP.Business.Contracts
{
    /// <summary>
    /// An intelligent-call (automated phone verification) request for one applicant, with its checklist.
    /// </summary>
    [Serializable]
    public class IntelligentCallRequest
    {
        public string Application_Number { get; set; }
        public decimal Identification_Code { get; set; }
        public string CALL_ID { get; set; }
        public List<CHECKLIST_ITEMS> CheckList_Items { get; set; }
    }
}
