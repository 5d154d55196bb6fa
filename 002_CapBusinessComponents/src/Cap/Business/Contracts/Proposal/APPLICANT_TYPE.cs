using System;
using System.Xml.Serialization;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// An applicant of an application with its type, I or C (APPLICANT_TYPE).
    /// </summary>
    [Serializable]
    public class APPLICANT_TYPE
    {
        public string APPLICATION_NUMBER { get; set; }
        public decimal IDENTIFICATION_CODE { get; set; }
        [XmlElement("APPLICANT_TYPE")]
        public string APPLICANT_TYP { get; set; }
        public string MAIN_APPLICANT { get; set; }
    }
}
