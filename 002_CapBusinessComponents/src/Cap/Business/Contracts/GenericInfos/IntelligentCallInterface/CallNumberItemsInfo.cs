using System;

namespace Cap.Business.Contracts.GenericInfos.IntelligentCallInterface
{
    /// <summary>
    /// One checklist item of a logged intelligent call (INTELLIGENT_CALL_ITEM).
    /// </summary>
    [Serializable]
    public class CallNumberItemsInfo
    {
        public string APPLICATION_NO { get; set; }
        public decimal IDENTIFICATION_CODE { get; set; }
        public string CALL_ID { get; set; }
        public string CHECKLIST_CDE { get; set; }
        public string CHECKLIST_DSC { get; set; }
        public string MANDATORY_IND { get; set; }
    }
}
