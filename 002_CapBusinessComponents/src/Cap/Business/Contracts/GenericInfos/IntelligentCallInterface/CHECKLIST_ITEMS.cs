/*
 * Holds one intelligent-call checklist item: its code, description, mandatory indicator and XML
 * tags.
 */
using System;
using System.Collections.Generic;

namespace Cap.Business.Contracts.GenericInfos.IntelligentCallInterface
{
    /// <summary>
    /// A checklist item of an intelligent-call request.
    /// </summary>
    [Serializable]
    public class CHECKLIST_ITEMS
    {
        public string CHECKLIST_CDE { get; set; }
        public string CHECKLIST_DSC { get; set; }
        public string MANDATORY_IND { get; set; }
        /// <summary>
        /// This list has no initializer, so it stays null until a caller assigns it.
        /// </summary>
        public List<CHECKLIST_XML> CHECKLIST_ITEMS_XML { get; set; }
    }
}
