using System;

namespace Cap.Business.Contracts.GenericInfos.IntelligentCallInterface
{
    /// <summary>
    /// An XML tag of a checklist item.
    /// </summary>
    [Serializable]
    public class CHECKLIST_XML
    {
        public string XML_CDE { get; set; }
        public string XML_TAG { get; set; }
    }
}
