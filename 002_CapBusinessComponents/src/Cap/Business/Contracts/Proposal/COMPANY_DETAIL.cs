/*
 * Serializable row of a company applicant whose three string fields each have a computed null
 * flag.
 */
using System;

namespace CAP.Business.Contracts.Proposal
{
    /// <summary>
    /// A company applicant (COMPANY_DETAIL).
    /// </summary>
    [Serializable]
    public class COMPANY_DETAIL
    {
        public string APPLICATION_NUMBER { get; set; }
        public decimal IDENTIFICATION_CODE { get; set; }
        public string REGESTRATION_NO { get; set; }
        public string COMPANY_NAME_THAI { get; set; }
        public string COMPANY_NAME_ENG { get; set; }
        /// <summary>
        /// Read-only and evaluated on each read, so a flag cannot drift from the field it reports
        /// on.
        /// </summary>
        public bool IsREGESTRATION_NONull { get { return REGESTRATION_NO == null; } }
        public bool IsCOMPANY_NAME_THAINull { get { return COMPANY_NAME_THAI == null; } }
        public bool IsCOMPANY_NAME_ENGNull { get { return COMPANY_NAME_ENG == null; } }
    }
}
