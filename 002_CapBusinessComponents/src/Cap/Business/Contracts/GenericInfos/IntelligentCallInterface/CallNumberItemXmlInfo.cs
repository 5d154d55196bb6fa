using System;

namespace Cap.Business.Contracts.GenericInfos.IntelligentCallInterface
{
    /// <summary>
    /// One XML tag of a checklist item of a logged intelligent call (INTELLIGENT_CALL_ITEM_XML).
    /// </summary>
    [Serializable]
    public class CallNumberItemXmlInfo
    {
        public string APPLICATION_NO { get; set; }
        public decimal IDENTIFICATION_CODE { get; set; }
        public string CALL_ID { get; set; }
        public string CHECKLIST_CDE { get; set; }
        public string XML_CDE { get; set; }
        public string XML_TAG { get; set; }
    }
}
